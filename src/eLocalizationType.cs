namespace Elnotra.Model
{
    /// <summary>
    /// 语言类型
    /// </summary>
    public enum eLocalizationType
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        zhCN,
        /// <summary>
        /// 繁体中文
        /// </summary>
        zhTW,
        /// <summary>
        /// 美国英语
        /// </summary>
        enUS,
        /// <summary>
        /// 德语
        /// </summary>
        de,
        /// <summary>
        /// 日语
        /// </summary>
        ja,
        /// <summary>
        /// 俄语
        /// </summary>
        ru,
        /// <summary>
        /// 韩语
        /// </summary>
        ko,
        /// <summary>
        /// 法语
        /// </summary>
        fr,
        /// <summary>
        /// 西班牙语
        /// </summary>
        es,
        /// <summary>
        /// 意大利语
        /// </summary>
        it,
        /// <summary>
        /// 葡萄牙语
        /// </summary>
        pt,
        /// <summary>
        /// 加泰隆语
        /// </summary>
        ca,
        /// <summary>
        /// 波兰语
        /// </summary>
        pl,
        /// <summary>
        /// 荷兰语
        /// </summary>
        nl,
        /// <summary>
        /// 希腊语
        /// </summary>
        el,
        /// <summary>
        /// 英国语
        /// </summary>
        enGB,
    }
}
