namespace Modules.Communal.MultiLanguage
{
    /// <summary>
    /// 语言类型。
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 英语。
        /// </summary>
        English,
        /// <summary>
        /// 简体中文。
        /// </summary>
        Chinese,
        /// <summary>
        /// 繁体中文。
        /// </summary>
        Traditional,
        /// <summary>
        /// 自定义语言。
        /// </summary>
        Custom
    }
}
