namespace Elnotra.Model
{
    /// <summary>
    /// 文件后缀类型
    /// </summary>
    public enum eFileSuffixType
    {
        /// <summary>
        /// adobe文件
        /// </summary>
        PDF,
        /// <summary>
        /// ms excel通用电子表格
        /// </summary>
        XLS,
        /// <summary>
        /// ms word通用文件
        /// </summary>
        DOC,
        /// <summary>
        /// 三维设计文件
        /// </summary>
        DWG,
        /// <summary>
        /// 图象文件
        /// </summary>
        PNG,
        /// <summary>
        /// revit族文件
        /// </summary>
        RFA,
        /// <summary>
        /// 高精度渲染文件
        /// </summary>
        FBX
    }

    /// <summary>
    /// 图纸
    /// </summary>
    public enum eDrawingFrame
    {
        /// <summary>
        /// A0
        /// </summary>
        A0,
        /// <summary>
        /// A1
        /// </summary>
        A1,
        /// <summary>
        /// A2
        /// </summary>
        A2,
        /// <summary>
        /// A3
        /// </summary>
        A3,
        /// <summary>
        /// A4
        /// </summary>
        A4
    }
}
