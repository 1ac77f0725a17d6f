/*
 * Dictionary from int keys to strings with a "key:value|key:value" text form. The string
 * constructor and ToParameter parse that form, the IntAndStringList1 constructor copies a list,
 * and ToDsString writes the form back after escaping each value so it parses to the same entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// Int-String1表
    /// </summary>
    [Serializable]
    [CollectionDataContract]
    public class IntAndStringDict1 : Dictionary<int, string>
    {

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单竖线_单冒号;
        }

        #region "构造函数"
        public IntAndStringDict1()
        {
        }
        protected IntAndStringDict1(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// 加载配置串
        /// </summary>
        /// <param name="strStore"></param>
        public IntAndStringDict1(string strStore)
        {
            if(String.IsNullOrEmpty(strStore))
            {
                return;
            }
            // Without '|' the input is one entry, such as "3:abc"; a colon-free string adds
            // nothing, and a non-numeric key throws because this branch has no catch.
            if(!strStore.Contains('|'))
            {
                if(strStore.Contains(':'))
                {
                    string[] items = strStore.Split(':');
                    if(items.Count() >= 2)
                    {
                        Add(Convert.ToInt32(items[0]), items[1]);
                    }
                }
                return;
            }
            // A non-numeric or repeated key ends parsing silently and entries added before it
            // stay. Example: "1:a|x:b|2:c" keeps only key 1.
            try
            {
                string[] itemStrs = strStore.Split(new char[] { '|' }, StringSplitOptions.None);
                foreach(string itemOne in itemStrs)
                {
                    if(itemOne.Contains(':'))
                    {
                        // A value holding a second ':' is cut there, so "1:a:b" stores "a".
                        string[] items = itemOne.Split(':');
                        if(items.Count() >= 2)
                        {
                            Add(Convert.ToInt32(items[0]), items[1]);
                        }
                    }
                }
            }
            catch
            {

            }
            
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="dict"></param>
        public IntAndStringDict1(IntAndStringList1 dict)
        {
            if(dict == null || dict.Count() == 0)
            {
                return;
            }
            foreach(var item in dict)
            {
                // Indexer assignment lets a later item with the same ID overwrite an earlier one
                // instead of throwing.
                this[item.ID] = item.StringValue;
            }
        }
        #endregion

        #region "方法"
        /// <summary>
        /// 生成字符串
        /// </summary>
        /// <returns></returns>
        public String ToDsString()
        {
            if(this == null || this.Count() == 0)
            {
                return "";
            }
            StringBuilder stb = new StringBuilder();
            stb.Append(this.First().Key);
            stb.Append(":");
            if (!String.IsNullOrEmpty(this.First().Value))
            {
                // ':' becomes full-width '：' and '|' is dropped so values cannot add separators;
                // integer keys need no escaping. Example: {1:"a:b", 2:null} gives "1:a：b|2:".
                stb.Append(this.First().Value.Replace(":", "：").Replace("|", ""));
            }
            // The first entry is already written from First(), so the loop starts at key index 1;
            // both follow the dictionary's own enumeration order.
            int[] keys = Keys.ToArray();
            for(int i=1;i<keys.Count();i++)
            {
                stb.Append("|");
                stb.Append(keys[i]);
                stb.Append(":");
                string v = this[keys[i]];
                if (!String.IsNullOrEmpty(v))
                {
                    stb.Append(v.Replace(":", "：").Replace("|", ""));
                }
            }
            return stb.ToString();
            
        }

        /// <summary>
        /// 从字符串中取参数
        /// </summary>
        /// <param name="strPara"></param>
        /// <returns></returns>
        public static IntAndStringDict1 ToParameter(string strPara)
        {
            return new IntAndStringDict1(strPara);
        }
        #endregion
    }
}
