/*
 * Dictionary from long keys to strings sharing the "key:value|key:value" text form. It can be
 * built from LongAndString items, from a LongAndStringList1, or by parsing text directly or via
 * ToParameter, and ToDsString writes the same form back with values escaped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace Elnotra.Model
{
    /// <summary>
    /// Long-String1表
    /// </summary>
    public class LongAndStringDict1 : Dictionary<Int64, String>
    {
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单竖线_单冒号;
        }
        #region "构造函数"
        public LongAndStringDict1()
        {
        }

        /// <summary>
        /// 从列表构造
        /// </summary>
        /// <param name="list"></param>
        public LongAndStringDict1(IEnumerable<LongAndString> list)
        {
            // The first occurrence of an ID wins: later items with that ID are skipped, unlike the
            // LongAndStringList1 constructor, where the last wins.
            foreach(LongAndString item in list)
            {
                if(!ContainsKey(item.ID))
                {
                    this[item.ID] = item.StringValue;
                }
            }
        }

        /// <summary>
        /// 加载配置串
        /// </summary>
        /// <param name="strStore"></param>
        public LongAndStringDict1(string strStore)
        {
            if(String.IsNullOrEmpty(strStore))
            {
                return;
            }
            // Text without '|' is read as one entry; a colon-free string such as "42" adds
            // nothing.
            if(!strStore.Contains('|'))
            {
                if(strStore.Contains(':'))
                {
                    string[] items = strStore.Split(':');
                    if(items.Count() >= 2)
                    {
                        Add(Convert.ToInt64(items[0]), items[1]);
                    }
                }
                return;
            }
            
            // No try/catch surrounds this loop, so a non-numeric or repeated key throws out of the
            // constructor instead of being skipped.
            string[] itemStrs = strStore.Split(new char[] { '|' }, StringSplitOptions.None);
            foreach(string itemOne in itemStrs)
            {
                if(itemOne.Contains(':'))
                {
                    // Values are cut at a second ':', so "7:a:b" stores "a"; ToDsString avoids
                    // this by writing full-width '：'.
                    string[] items = itemOne.Split(':');
                    if(items.Count() >= 2)
                    {
                        Add(Convert.ToInt64(items[0]), items[1]);
                    }
                }
            }
        }
        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="dict"></param>
        public LongAndStringDict1(LongAndStringList1 dict)
        {
            if(dict == null || dict.Count() == 0)
            {
                return;
            }
            foreach(var item in dict)
            {
                // Indexer assignment: a repeated ID overwrites the earlier value.
                this[item.ID] = item.StringValue;
            }
        }
        #endregion
        #region "方法"
        /// <summary>
        /// 从字符串中取参数
        /// </summary>
        /// <param name="strPara"></param>
        /// <returns></returns>
        public static LongAndStringDict1 ToParameter(string strPara)
        {
            return new LongAndStringDict1(strPara);
        }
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
                // ':' becomes '：' and '|' is removed, so {7:"x|y", 9:""} is written as "7:xy|9:".
                stb.Append(this.First().Value.Replace(":", "：").Replace("|", ""));
            }
            
           long[] keys = Keys.ToArray();
            for(int i = 1; i < keys.Count(); i++)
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
        #endregion
    }
}
