namespace Modules.Communal.MultiLanguage
{
    /// <summary>
    /// 语言名称显示格式。
    /// </summary>
    public enum EnumNameFormat
    {
        /// <summary>
        /// 全名。
        /// </summary>
        Full,
        /// <summary>
        /// 代码。
        /// </summary>
        Code,
        /// <summary>
        /// 短名。
        /// </summary>
        Short
    }
}
