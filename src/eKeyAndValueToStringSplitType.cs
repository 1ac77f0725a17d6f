namespace Elnotra.Model
{
    /// <summary>
    /// 用于Key与Value转成字符串时的分隔符的类型 
    /// </summary>
    public enum eKeyAndValueToStringSplitType
    {
        /// <summary>
        /// :
        /// </summary>
        单冒号 =1,
        /// <summary>
        /// |:
        /// </summary>
        单竖线_单冒号 = 2,
        /// <summary>
        /// |,
        /// </summary>
        单竖线_单逗号 = 3,
        /// <summary>
        /// ||::
        /// </summary>
        双竖线_双冒号_含个数 = 4,
    }
}
