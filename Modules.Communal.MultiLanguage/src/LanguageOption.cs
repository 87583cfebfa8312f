using System.Globalization;
using System.Reflection;

namespace Modules.Communal.MultiLanguage
{
    /// <summary>
    /// 当前语言，以及按字段名读取 LanguageInfo 中的文本。
    /// </summary>
    public static class LanguageOption
    {
        public static LanguageType CurrentLanguage { get; private set; }

        /// <summary>
        /// 按系统区域选择语言。
        /// </summary>
        public static void Init()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            // zh-CN and zh-SG get Chinese; any other name starting with "zh", such as zh-TW, gets
            // Traditional; every other culture gets English.
            if (name == "zh-CN" || name == "zh-SG")
                Init(LanguageType.Chinese);
            else if (name.StartsWith("zh"))
                Init(LanguageType.Traditional);
            else
                Init(LanguageType.English);
        }

        public static void Init(LanguageType type)
        {
            CurrentLanguage = type;
        }

        /// <summary>
        /// 返回 LanguageInfo 中名为 key 的文本；没有该字段时返回 key 本身。
        /// </summary>
        public static string GetValueBykey(string key)
        {
            // Only public static fields match, and the case must match. A null or empty key skips
            // the lookup and is returned as it is.
            FieldInfo field = string.IsNullOrEmpty(key) ? null : typeof(LanguageInfo).GetField(key, BindingFlags.Public | BindingFlags.Static);
            // The text does not depend on CurrentLanguage. A field that holds null gives null, not
            // the key.
            return field == null ? key : (string)field.GetValue(null);
        }
    }
}
