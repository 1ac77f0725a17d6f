/*
 * String-to-string dictionary with a "count||key::value||key::value" text form. The string
 * constructor reads that form and falls back to a "key:value|key:value" layout when no "::"
 * appears, while ToDsString writes only the doubled form. GetValue reads a key without throwing,
 * and the typed Add overloads store bool, int and double values as text, returning false instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// String-String2表
    /// </summary>
    [Serializable]
    [CollectionDataContract]
    public class StringAndStringDict2 : Dictionary<String, string>
    {

        #region "构造函数"
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            // Reports the doubled-separator layout with a count prefix that ToDsString writes.
            return eKeyAndValueToStringSplitType.双竖线_双冒号_含个数;
        }
        public StringAndStringDict2()
        {
            
        }
        protected StringAndStringDict2(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// 加载配置串
        /// </summary>
        /// <param name="strStore"></param>
        public StringAndStringDict2(string strStore)
        {
            if(String.IsNullOrEmpty(strStore))
            {
                return;
            }
            string[] splitService;
            int serviceCount;
            string[] itemService;
            if(strStore.Contains("::"))
            {
                // Empty pieces are dropped, and index 0, the count prefix, is skipped without
                // being checked. Example: "2||a::1||b::" gives a="1" and b="".
                splitService = strStore.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                serviceCount = splitService.Count();
                if(serviceCount < 1)
                {
                    return;
                }
                for(int k = 1; k < serviceCount; k++)
                {
                    itemService = splitService[k].Split(new string[] { "::" }, StringSplitOptions.None);
                    if(itemService.Count() >= 2)
                    {
                        // The base Add throws on a repeated key, and nothing here catches it.
                        Add(itemService[0], itemService[1]);
                    }
                }
                return;
            }
            // The single-separator layout needs exactly two parts per item, so "a:b:c" and
            // colon-free items are skipped.
            string[] itemStrs = strStore.Split(new char[] { '|' }, StringSplitOptions.None);
            foreach(string itemOne in itemStrs)
            {
                string[] items = itemOne.Split(':');
                if(items.Count() == 2)
                {
                    Add(items[0], items[1]);
                }
            }
        }
        #endregion

        #region "方法"
        /// <summary>
        /// 生成字符串
        /// </summary>
        /// <returns></returns>
        public  String ToDsString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// 生成字符串
        /// </summary>
        /// <returns></returns>
        public static String ToDsString(StringAndStringDict2 paraList)
        {
            if(paraList == null || paraList.Count == 0)
            {
                return String.Empty;
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(paraList.Count);
            for(int i = 0; i < paraList.Count; i++)
            {
                String key = paraList.Keys.ElementAt(i);
                strBuilder.Append("||");
                // "::" and "||" are removed from keys and values rather than escaped, so text
                // holding them changes on the way out; a null value writes nothing after "::".
                strBuilder.Append(key.Replace("::", "").Replace("||", ""));
                strBuilder.Append("::");
                if (!String.IsNullOrEmpty(paraList[key]))
                {
                    strBuilder.Append(paraList[key].Replace("::", "").Replace("||", ""));
                }
            }
            return strBuilder.ToString();
        }
       
        /// <summary>
        /// 通过键取数据
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public string GetValue(String strKey)
        {
            if (this==null)
            {
                return null;
            }
            if (this.ContainsKey(strKey))
            {
                return this[strKey];
            }
            // Missing keys return null, which cannot be told apart from a stored null value.
            return null;
            
        }

        /// <summary>
        /// 添加一条布尔数据
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public bool Add(String strKey,bool v)
        {
            try
            {
                // The base Add throws on a duplicate or null key; the catch turns that into false
                // and keeps the existing value. bool.ToString writes "True" or "False".
                Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加一条整型数据
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public bool Add(String strKey, int v)
        {
            try
            {
                Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加一条浮点型数据
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public bool Add(String strKey, double v)
        {
            try
            {
                // double.ToString uses the current culture, so 1.5 may be stored as "1,5" where
                // the decimal separator is a comma.
                Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
