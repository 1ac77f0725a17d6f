/*
 * Maps localization settings to culture names and to the Chinese display names of languages.
 * GetCultureInfoName turns an eLocalizationType into a culture string that the string overload of
 * GetCnLanguage recognises, so both GetCnLanguage overloads give the same name for a given
 * language. For example, enGB becomes "en-GB", which maps to "英文".
 */
using Elnotra.Model;

namespace Elnotra.Common
{
    public class LoalizationHelper
    {
        /// <summary>
        /// Both English variants share one name, and any unlisted value falls back to the Chinese
        /// name, the same default the other two methods use.
        /// </summary>
        public static string GetCnLanguage(eLocalizationType LocalizationType)
        {
            if (LocalizationType == eLocalizationType.zhCN) return "中文";
            if (LocalizationType == eLocalizationType.enGB) return "英文";
            if (LocalizationType == eLocalizationType.enUS) return "英文";
            if (LocalizationType == eLocalizationType.zhTW) return "繁体中文";
            if (LocalizationType == eLocalizationType.ja) return "日文";
            if (LocalizationType == eLocalizationType.de) return "德语";
            if (LocalizationType == eLocalizationType.ru) return "俄语";
            if (LocalizationType == eLocalizationType.ko) return "韩语";
            if (LocalizationType == eLocalizationType.fr) return "法语";
            if (LocalizationType == eLocalizationType.es) return "西班牙语";
            return "中文";
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "zh-cn" or "en" fall through to the default
        /// "中文".
        /// </summary>
        public static string GetCnLanguage(string LocalName)
        {
            if (LocalName == "zh-CN") return "中文";
            if (LocalName == "en-US") return "英文";
            if (LocalName == "en-GB") return "英文";
            if (LocalName == "zh-CHT") return "繁体中文";
            if (LocalName == "ja-JP") return "日文";
            if (LocalName == "de-GE") return "德语";
            if (LocalName == "ru-RU") return "俄语";
            if (LocalName == "ko-KO") return "韩语";
            if (LocalName == "fr-FR") return "法语";
            if (LocalName == "es-ES") return "西班牙语";            
            return "中文";
        }

        /// <summary>
        /// Unlisted values give "zh-CN". The returned names are the exact strings that the string
        /// overload of GetCnLanguage tests for.
        /// </summary>
        public static string GetCultureInfoName(eLocalizationType Language)
        {
            if (Language == eLocalizationType.zhCN) return "zh-CN";
            if (Language == eLocalizationType.enUS) return "en-US";
            if (Language == eLocalizationType.enGB) return "en-GB";
            if (Language == eLocalizationType.zhTW) return "zh-CHT";
            if (Language == eLocalizationType.ja) return "ja-JP";
            if (Language == eLocalizationType.de) return "de-GE";
            if (Language == eLocalizationType.ru) return "ru-RU";
            if (Language == eLocalizationType.ko) return "ko-KO";
            if (Language == eLocalizationType.fr) return "fr-FR";
            if (Language == eLocalizationType.es) return "es-ES";
            return "zh-CN";
        }
    }
}
