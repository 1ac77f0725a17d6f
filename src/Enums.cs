using Elnotra.Model;

namespace Elnotra.Model
{
    /// <summary>
    /// 文本位置
    /// </summary>
    public enum eTextAligment
    {
        /// <summary>
        /// 右边
        /// </summary>
        Right,
        /// <summary>
        /// 底部
        /// </summary>
        Bottom,
        /// <summary>
        /// 左边
        /// </summary>
        Left,
        /// <summary>
        /// 顶部
        /// </summary>
        Top
    }

    /// <summary>
    /// 面板状态记录
    /// </summary>
    public enum eBoolState
    {
        /// <summary>
        /// 没有一个选项
        /// </summary>
        NO,
        /// <summary>
        /// 只有一个选项
        /// </summary>
        YES,
        /// <summary>
        /// 不确定多选
        /// </summary>
        UNDEFINE
    }
}
