namespace Elnotra.Model
{
    /// <summary>
    /// 连接方式
    /// </summary>
    public enum eCsConMode
    {
        /// <summary>
        /// 我的电脑
        /// </summary>
        MyComputer,
        /// <summary>
        /// Wcf服务
        /// </summary>
        Wcf,
        /// <summary>
        /// WebService服务
        /// </summary>
        WebService,
        /// <summary>
        /// 没有
        /// </summary>
        None,
        /// <summary>
        /// 未知
        /// </summary>
        Unknow
    }
    /// <summary>
    /// 远程
    /// </summary>
    public enum eRemoteMode
    {
        /// <summary>
        /// 未知
        /// </summary>
        UnKnow = -1,
        /// <summary>
        /// None is 0, so default(eRemoteMode) is None, not UnKnow. These values are fixed, unlike
        /// the implicit numbering of eCsConMode.
        /// </summary>
        None=0,
        Wcf=1,
        WebService=2
    }
}
