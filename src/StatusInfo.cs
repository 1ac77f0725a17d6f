/*
 * Pairs a status string with an execution-info string for serialization and joins the two for
 * display.
 */
using System;
using System.Runtime.Serialization;



namespace Elnotra.Model
{
    /// <summary>
    /// 表示交付及状态信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class StatusInfo
    {
        #region "字段"
        private string _status;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _info;
        /// <summary>
        /// 执行信息
        /// </summary>
        [DataMember]
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }
        #endregion
        #region "构造函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatusInfo()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="status"></param>
        /// <param name="info"></param>
        public StatusInfo(string status,string info)
        {
            // Both values are stored as given, null included.
            _status = status;
            _info = info;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// 转成字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Joins with one space, and null fields become empty, so ("OK", "done") gives "OK
            // done" and a default instance gives a single space.
            return _status+" "+_info;
        }
        #endregion
    }
}
