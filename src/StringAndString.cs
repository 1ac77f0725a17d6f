/*
 * Holds a string key and a string value with a "key:value" text form. The string constructor and
 * ToParameter parse that form, ToDsString and ToString write it with the value's colons made
 * full-width, and ToDict collects a list into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary> 
    /// 键和字符串值
    /// </summary>
    [Serializable]
    [DataContract]
    public class StringAndString
    {
        #region "字段"
        private string _key;
        /// <summary>
        /// 键
        /// </summary>
        [DataMember]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _stringValue;
        /// <summary>
        /// 字符串值
        /// </summary>
        [DataMember]
        public String StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; }
        }
        #endregion
        #region "构造函数"
        /// <summary> 
        /// 构造函数
        /// </summary>
        public StringAndString()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="stringValue">字符串值</param>
        public StringAndString(string key,String stringValue)
        {
            _key= key;
            _stringValue= stringValue;
        }
        /// <summary>
        /// 加载字符串
        /// </summary>
        /// <param name="strPara"></param>
        public StringAndString(String strPara)
        {
            string[] items = strPara.Split(':');
            // Exactly two parts are needed; "a" or "a:b:c" leaves both Key and StringValue null.
            if(items.Count()==2)
            {
                _key = items[0];
                _stringValue =items[1];
            }
        }
        #endregion
        #region "方法"
        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// 生成字符串
        /// </summary>
        /// <returns></returns>
        public static string ToDsString(StringAndString model)
        {
            if (!String.IsNullOrEmpty(model._stringValue))
            {
                // Colons in the value become full-width '：' so the written text splits into
                // exactly two parts again; the key is written unchanged.
                return String.Format("{0}:{1}",model._key,model._stringValue.Replace(":","："));
            }
            // A null or empty value writes "key: ", which parses back with the value " " rather
            // than an empty one.
            return String.Format("{0}: ", model._key);
        }

        /// <summary>
        /// 从字符串中取参数 
        /// </summary>
        /// <param name="strPara"></param>
        /// <returns></returns>
        public static StringAndString ToParameter(string strPara)
        {
            return new StringAndString(strPara);
        }

        /// <summary>
        /// 返回分隔符类型
        /// </summary>
        /// <returns></returns>
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            // Reports the single-colon layout used by ToDsString.
            return eKeyAndValueToStringSplitType.单冒号;
        }
        /// <summary>
        /// 变成字典
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ToDict(List<StringAndString> list)
        {
            // A null list returns null, and an empty list returns an empty dictionary.
            if(list == null)
            {
                return null;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach(var item in list)
            {
                // The first item for a key wins, and later duplicates are skipped.
                if(dic.ContainsKey(item.Key))
                {
                    continue;
                }
                dic[item.Key] = item._stringValue;
            }
            return dic;
        }
        #endregion
    }
}
