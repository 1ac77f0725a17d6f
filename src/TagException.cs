using System;



namespace Elnotra.Model
{
    /// <summary>
    /// 表示带参数的异常
    /// </summary>
    public class TagException : Exception
    {
        #region "字段"
        private object _tag;
        /// <summary>
        /// 参数
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion
        #region "构造函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tag"></param>
        public TagException(object tag) : base(tag.ToString())
        {
           // tag.ToString() runs in the base call, so a null tag throws NullReferenceException
           // before this line. Use the two-argument constructor when the tag may be null.
           _tag = tag;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="message"></param>
        public TagException(object tag, String message) : base(message)
        {
            _tag = tag;
        }
        #endregion
     }
}
