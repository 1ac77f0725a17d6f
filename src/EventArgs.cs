/*
 * Event-argument classes that carry a payload from an event raiser to its handlers: a close
 * request as an operation code, an informational string, or one to three untyped objects. Each
 * payload is set in the constructor and read back through a public field or a Get method. Nothing
 * here raises events, so what each object means is agreed between the sender and the handler.
 */
using System;
using System.Windows.Forms;

namespace Elnotra.Model
{
    public class CloseEventArgs : EventArgs
    {
        /// <summary>
        /// 进行的操作
        /// </summary>
        public eOperation Opeartion;
        /// <summary>
        /// 要关闭窗体进行的操作
        /// </summary>
        public enum eOperation
        {
            /// <summary>
            /// 不关闭窗体
            /// </summary>
            Cancel = 0,
            /// <summary>
            /// 确认关闭
            /// </summary>
            OK = 1,
            /// <summary>
            /// 保存那些信息，但不关闭
            /// </summary>
            Continue = 2
        }
        /// <summary>
        /// 光直观型ctor
        /// </summary>
        /// <param name="operation"></param>
        public CloseEventArgs(eOperation operation) { Opeartion = operation; }
        /// <summary>
        /// 当用于关闭DIALOG ，应用这个简化了写法
        /// </summary>
        /// <param name="DialogResult"></param>
        public CloseEventArgs(DialogResult DialogResult)
        {
            // Only OK and Cancel are mapped. Any other DialogResult, such as Yes or Abort, matches
            // neither test and leaves Opeartion at its default value 0, which is Cancel. Continue
            // can only be set through the eOperation constructor.
            if (DialogResult == DialogResult.OK) { Opeartion = eOperation.OK; }
            if (DialogResult == DialogResult.Cancel) { Opeartion = eOperation.Cancel; }
        }
    }
    public class OperateInfoEventArgs : EventArgs
    {
        public string Info;
        public OperateInfoEventArgs(string str)
        {
            Info = str;
        }
    }
    public class TagEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed only through GetTag, so a handler cannot swap
        /// the reference that other handlers will see.
        /// </summary>
        private object tag;
        /// <summary>
        /// 此处传入任何object，具体用途由使用方自行确定
        /// </summary>
        /// <param name="tag"></param>
        public TagEventArgs(object tag)
        {
            this.tag = tag;
        }
        /// <summary>
        /// 获取SET时传递的对象
        /// </summary>
        public object GetTag()
        {
            return tag;
        }
    }
    public class Tag2EventArgs : EventArgs
    {
        /// <summary>
        /// 此处传入任何object，具体用途由使用方自行确定
        /// </summary>
        public Tag2EventArgs(object tag1, object tag2 = null)
        {
            // tag2 defaults to null, so senders with a single payload can omit it, and handlers
            // reading GetTag2 must allow for null.
            this.tag1 = tag1; this.tag2 = tag2;
        }
        /// <summary>
        /// 获取SET时传递的对象
        /// </summary>
        public object GetTag1()
        {
            return tag1;
        }
        public object GetTag2() { return tag2; }
        private object tag1;
        private object tag2;
    }
    public class Tag3EventArgs : EventArgs
    {
        /// <summary>
        /// 此处传入任何object，具体用途由使用方自行确定
        /// </summary>
        public Tag3EventArgs(object tag1, object tag2 = null, object tag3 = null) { this.tag1 = tag1; this.tag2 = tag2; this.tag3 = tag3; }
        /// <summary>
        /// 获取SET时传递的对象
        /// </summary>
        public object GetTag1() { return tag1; }
        public object GetTag2() { return tag2; }
        public object GetTag3() { return tag3; }
        private object tag1;
        private object tag2;
        private object tag3;
    }

}
