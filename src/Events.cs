namespace Elnotra.Model
{
    #region "delegate"
    /// <summary>
    /// 布尔值Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void BoolEventHandler(object sender, BoolEventArgs e);
    /// <summary>
    /// 关闭Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void CloseHandler(object sender, CloseEventArgs e);
    /// <summary>
    /// 带颜色的操作信息Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DispOperateInfoExColorHandler(object sender, OperateInfoExColorEventArgs e);
    /// <summary>
    /// 操作信息Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DispOperateInfoHandler(object sender, OperateInfoEventArgs e);
    /// <summary>
    /// 特征点Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void FeatPointHandler(object sender, FeatPointEventArgs e);
    /// <summary>
    /// 长整数Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void LongEventHandler(object sender, LongEventArgs e);
    /// <summary>
    /// Same sender-plus-arguments shape as TagEventHandler, but taking Tag2EventArgs, while
    /// Tag3EventHandler below takes Tag3EventArgs. Only the argument type differs, yet as distinct
    /// delegate types a handler of one cannot be assigned to the other.
    /// </summary>
    public delegate void Tag2EventHandler(object sender, Tag2EventArgs e);
    public delegate void Tag3EventHandler(object sender, Tag3EventArgs e);
    /// <summary>
    /// Tag参数的Eventhandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TagEventHandler(object sender, TagEventArgs e);
    #endregion
    #region "接口"
    /// <summary>
    /// 关闭界面接口
    /// </summary>
    public interface IClosePanel
    {
        /// <summary>
        /// 关闭事件
        /// </summary>
        event CloseHandler OnClosedEvent;
    }
    /// <summary>
    /// 显示操作信息接口
    /// </summary>
    public interface IDispOperateInfo
    {
        /// <summary>
        /// 显示操作信息事件
        /// </summary>
        event DispOperateInfoHandler OnDispOperateInfo;
    }
    #endregion
}
