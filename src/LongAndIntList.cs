/*
 * List of long-and-int pairs with a "count|id:int|id:int" text form. The string constructor reads
 * that form, ToParameter wraps it but returns null for empty input, both ToDsString overloads
 * write it, and ToDict turns the pairs into a dictionary keyed by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// 长整数与整数组合的列表
    /// </summary>
    [Serializable]
    [DataContract]
    public class LongAndIntList : List<LongAndInt>
    {
        #region "构造函数"
        /// <summary> 
        /// 构造函数
        /// </summary>
        /// <param name="strPara">字符加载串</param>
        public LongAndIntList(string strPara)
        {
            if(String.IsNullOrEmpty(strPara))
            {
                return;
            }
            // The leading element is the count written by ToDsString; it is skipped, not checked,
            // so the items decide the list length. A string with no '|', such as "5:2", therefore
            // yields an empty list.
            string[] paras = strPara.Split('|');
            int paraCount = paras.Count();
            if(paraCount < 1)
            {
                return;
            }
            // Each item is tried as "id:int" and then as "id,int"; items matching neither are
            // skipped, while non-numeric parts throw since nothing here catches.
            for(int i = 1; i < paraCount; i++)
            {
                string[] items = paras[i].Split(':');
                if(items.Count() >= 2)
                {
                    Add(new LongAndInt()
                    {
                        ID = Convert.ToInt64(items[0]),
                        IntValue = Convert.ToInt32(items[1])
                    });
                }
                else
                {
                    items = paras[i].Split(',');
                    if(items.Count() >= 2)
                    {
                        Add(new LongAndInt()
                        {
                            ID = Convert.ToInt64(items[0]),
                            IntValue = Convert.ToInt32(items[1])
                        });
                    }
                }
            }
        }
        #endregion
        #region "方法"
        /// <summary>
        /// 变成字符串
        /// </summary>
        /// <returns></returns>
        public String ToDsString()
        {
            // The instance form delegates to the static overload taking LongAndIntList.
            return ToDsString(this);
        }
        /// <summary>
        /// 得到分隔类型
        /// </summary>
        /// <returns></returns>
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单竖线_单冒号;
        }
        /// <summary>
        /// 变成字符串
        /// </summary>
        /// <returns></returns>
        public static String ToDsString(LongAndIntList points)
        {
            if(points == null || points.Count == 0)
            {
                return String.Empty;
            }
            StringBuilder strBuilder = new StringBuilder();
            // Example: pairs (5,2) and (7,3) produce "2|5:2|7:3".
            strBuilder.Append(points.Count);
            for(int i = 0; i < points.Count; i++)
            {
                strBuilder.Append("|");
                strBuilder.Append(points[i].ID);
                strBuilder.Append(":");
                strBuilder.Append(points[i].IntValue);
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes the same format for a plain List&lt;LongAndInt&gt;, so callers without a
        /// LongAndIntList get identical text.
        /// </summary>
        public static String ToDsString(List<LongAndInt> points)
        {
            if(points == null || points.Count == 0)
            {
                return String.Empty;
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(points.Count);
            for(int i = 0; i < points.Count; i++)
            {
                strBuilder.Append("|");
                strBuilder.Append(points[i].ID);
                strBuilder.Append(":");
                strBuilder.Append(points[i].IntValue);
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// 从字符串中取参数
        /// </summary>
        /// <param name="strPara"></param>
        /// <returns></returns>
        public static LongAndIntList ToParameter(string strPara)
        {
            // Unlike the constructor, which gives an empty list, this returns null for null or
            // empty input.
            if(String.IsNullOrEmpty(strPara))
            {
                return null;
            }
            return new LongAndIntList(strPara);
        }
        /// <summary>
        /// 变成字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<long, int> ToDict()
        {
            return ToDict(this);
        }
        /// <summary>
        /// 从列表生成字典
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Dictionary<long, int> ToDict(LongAndIntList list)
        {
            // Null or empty lists give null rather than an empty dictionary.
            if(list == null || list.Count == 0)
            {
                return null;
            }
            Dictionary<long, int> dict = new Dictionary<long, int>();
            foreach(LongAndInt item in list)
            {
                // A repeated ID keeps the last IntValue: (5,2) then (5,9) maps 5 to 9.
                dict[item.ID] = item.IntValue;
            }
            return dict;
        }
        #endregion
    }
}
