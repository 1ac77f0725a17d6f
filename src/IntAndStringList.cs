/*
 * Defines list and dictionary types that hold key/value items and convert them to and from
 * delimited text. The single-separator forms put '|' between items and ':' inside them, and their
 * writers turn ':' into a full-width '：' and drop '|' so the text splits back into the same items.
 * StringAndStringList2 uses "||" and "::" and starts with an item count, while LongAndIntListOLD
 * uses '|' and ',' and also starts with a count. Each GetSplitType names its type's format, and
 * each static ToParameter builds an instance from text, most of them returning null on empty
 * input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Elnotra.Model
{
    /// <summary>
    /// 输出格式：ID:值|ID:值
    /// </summary>
    [Serializable]
    [DataContract]
    public class IntAndStringList1 : List<IntAndString>
    {
        public IntAndStringList1() { }
        /// <summary>
        /// Copies the items of list in order, and a null or empty list leaves this list empty.
        /// </summary>
        public IntAndStringList1(List<IntAndString> list)
        {
            if (list == null || list.Count() == 0)
                return;
            foreach(var m in list)
            {
                this.Add(m);
            }
        }
        /// <summary>
        /// Empty text gives an empty list; a single item such as "5:abc" needs no '|'. Segments
        /// without ':' are skipped, a non-numeric ID throws FormatException, and text after a
        /// second ':' is dropped.
        /// </summary>
        public IntAndStringList1(string strStore)
        {
			if (string.IsNullOrEmpty(strStore)) return;
			if(!strStore.Contains('|') && !strStore.Contains(':')) return;		//'|'是分隔符
	        string[] exAry = strStore.Split('|');
            string[] itemAry;
            foreach(string s in exAry)
            {
            	if(s.Contains(':'))//':'是分隔符
                {
                	itemAry = s.Split(':');
                	if(itemAry.Count()>=2)
            	    this.Add( new IntAndString(Convert.ToInt32(itemAry[0]),itemAry[1]));
                }
            }
        }

        /// <summary>
        /// 输出格式：ID:值|ID:值
        /// </summary>
        /// <returns></returns>
        public string ToDsString()
        {
            // Each value has ':' replaced by the full-width '：' and '|' removed, so it cannot
            // break the split on read, while the numeric ID needs neither. Example: ID 5 with
            // value "a:b|c" and ID 7 with "x" give "5:a：bc|7:x".
            if (this == null || this.Count == 0) return "";
            var sb = new StringBuilder();
            sb.Append(this.First().ID);
            sb.Append(":");
            sb.Append(this.First().StringValue.Replace(":", "：").Replace("|", ""));
            for (int i = 1;i < this.Count;i++)
            {
                sb.Append("|");
                sb.Append(this[i].ID);
                sb.Append(":");
                sb.Append(this[i].StringValue.Replace(":", "：").Replace("|", ""));
            }           
            return sb.ToString();
        }

        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单冒号; }

		/// <summary>
		/// Empty text gives an empty list here, not null, unlike the ToParameter methods of the
		/// other list types.
		/// </summary>
		public static IntAndStringList1 ToParameter(string strPara)
		{
			return new IntAndStringList1(strPara);
		}
    }

	[Serializable]
	[DataContract]
	public class LongAndIntListOLD : List<LongAndInt>
	{
		/// <summary>
		/// Reads text in the form count|ID,value|ID,value. The leading count is skipped without
		/// being checked, and every later segment with at least two comma parts adds one item.
		/// Extra parts are ignored, and non-numeric parts throw FormatException. Example:
		/// "2|4560247,800|605432,1000" gives IDs 4560247 and 605432 with values 800 and 1000.
		/// </summary>
		public LongAndIntListOLD(string strPara)
		{
			if (string.IsNullOrEmpty(strPara)) return;
			string[] arryStrExArea = strPara.Split('|');
			int count = arryStrExArea.Count();
			if (count < 1) return;
			for (int i = 1; i < count; i++)
			{
				string[] temStr = arryStrExArea[i].Split(',');
				if (temStr.Count() >= 2)
				{
					this.Add(new LongAndInt()
					{
						ID = Convert.ToInt64(temStr[0]),
						IntValue = Convert.ToInt32(temStr[1]),
					});
				}
			}
		}

		/// <summary>
		/// 获得该对象的字符串表示，格式如:2|4560247,800|605432,1000
		/// </summary>
		/// <returns></returns>
		public string ToDsString()
		{
			return ToDsString(this);
		}

		public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单逗号; }

		/// <summary>
		/// Writes the item count first, then each item as |ID,value, so the leading count equals
		/// the number of items that follow. Null or empty input gives an empty string.
		/// </summary>
		public static string ToDsString(LongAndIntListOLD points)
		{
			if (points == null || points.Count == 0) return string.Empty;
			StringBuilder sb = new StringBuilder();
			sb.Append(points.Count);
			for (int i = 0; i < points.Count; i++)
			{
				sb.Append("|");
				sb.Append(points[i].ID);
				sb.Append(",");
				sb.Append(points[i].IntValue);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gives the same output as the overload above for any List&lt;LongAndInt&gt;, so plain
		/// lists can be written in this format too.
		/// </summary>
		public static string ToDsString(List<LongAndInt> points)
		{
			if (points == null || points.Count == 0) return string.Empty;
			StringBuilder sb = new StringBuilder();
			sb.Append(points.Count);
			for (int i = 0; i < points.Count; i++)
			{
				sb.Append("|");
				sb.Append(points[i].ID);
				sb.Append(",");
				sb.Append(points[i].IntValue);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns null for empty text, where the constructor itself would give an empty list.
		/// </summary>
		public static LongAndIntListOLD ToParameter(string strPara)
		{
			if (string.IsNullOrEmpty(strPara)) return null;
			return new LongAndIntListOLD(strPara);
		}

		public Dictionary<long, int> ToDict()
		{
			return ToDict(this);
		}

		/// <summary>
		/// Null or empty input gives null, not an empty dictionary, and a repeated ID keeps the
		/// value of its last item.
		/// </summary>
		public static Dictionary<long, int> ToDict(LongAndIntListOLD list)
		{
			if (list == null || list.Count == 0)
				return null;
			var dict = new Dictionary<long, int>();
			foreach (var m in list)
			{
				dict[m.ID] = m.IntValue;
			}
			return dict;
		}
	}

	/// <summary>
	/// 输出格式：Key:值|Key:值
	/// </summary>
	[Serializable]
	[CollectionDataContract]
	public class StringAndStringDict1 : Dictionary<string, string>
    {
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单冒号; }

        public StringAndStringDict1()
        {
        }
        /// <summary>
        /// Deserialization constructor passed on to Dictionary so the [Serializable] form can be
        /// restored.
        /// </summary>
        protected StringAndStringDict1(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Each '|' segment is split on ':' and its first two parts are added as key and value, so
        /// "a:1|b:2" gives a→1 and b→2. Segments without ':' are skipped, text after a second ':'
        /// is dropped, and a repeated key throws ArgumentException from Dictionary.Add.
        /// </summary>
        public StringAndStringDict1(string strStore)
        {
            if (string.IsNullOrEmpty(strStore)) return;
            string[] exAry = strStore.Split('|');
            string[] ary;
            foreach (string s in exAry)
            {
                ary = s.Split(':');
                if (ary.Count() >= 2)
                    base.Add(ary[0], ary[1]);
            }
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        /// <summary>
        /// In keys and values, ':' becomes '：' and '|' is removed. A null or empty value is written
        /// as "key:", which the string constructor reads back as an empty value. Items follow the
        /// dictionary's enumeration order and are fetched by position with ElementAt on each pass.
        /// </summary>
        public static string ToDsString(StringAndStringDict1 paraList)
        {
            if (paraList == null || paraList.Count == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < paraList.Count; i++)
            {
                var key1 = paraList.Keys.ElementAt(i);
                if (i == 0)
                {
                    sb.Append(key1.Replace(":", "：").Replace("|", ""));
                }
                else
                {
                    sb.Append("|");
                    sb.Append(key1.Replace(":", "：").Replace("|", ""));
                }
                sb.Append(":");
                if (!string.IsNullOrEmpty(paraList[key1]))
                    sb.Append(paraList[key1].Replace(":", "：").Replace("|", ""));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据Key获取值
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public string GetValue(string strKey)
        {
            // Returns null both for a missing key and for a key stored with a null value.
            if (this == null) return null;
            if (this.ContainsKey(strKey))
                return base[strKey];
            return null;
        }

        /// <summary>
        /// Stores v as its ToString text, so true is kept as "True". Instead of throwing, it
        /// reports failure: a duplicate or null key gives false and leaves the dictionary
        /// unchanged. The int and double overloads do the same, and the double text follows the
        /// current culture.
        /// </summary>
        public bool Add(string strKey,bool v)
        {
            try
            {
                base.Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool Add(string strKey, int v)
        {
            try
            {
                base.Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool Add(string strKey, double v)
        {
            try
            {
                base.Add(strKey, v.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 输出格式：Key:值|Key:值
    /// </summary>
    public class StringAndStringList1 : List<StringAndString>
    {
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单冒号; }

        public StringAndStringList1() { }

        public StringAndStringList1(string strStore)
        {
            if (string.IsNullOrEmpty(strStore)) return;
            // Empty segments, such as those from "||" or a trailing '|', are dropped before
            // parsing. Segments without ':' are skipped, and text after a second ':' is lost.
            string[] exAry = strStore.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);//'|'是分隔符            
            for (int i = 0; i < exAry.Count(); i++)
            {
                string[] subAry = exAry[i].Split(new string[] { ":" }, StringSplitOptions.None);//':'是分隔符
                if (subAry.Count() >= 2)
                    this.Add(new StringAndString() { Key = subAry[0], StringValue = subAry[1] });
            }
        }
        /// <summary>
        /// 判断Key是否已经存在
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public bool IsContainKey(string strName)
        {
            // Compares keys with ordinal string equality and stops at the first match.
            foreach (var m in this)
            {
                if (m.Key == strName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps every key and its position and sets each value to an empty string.
        /// </summary>
        public void ClearStringValue()
        {
            foreach (var m in this)
            {
                m.StringValue = "";
            }
        }

        /// <summary>
        /// A key repeated in the list keeps the value of its last occurrence. The result is a new
        /// dictionary, so later changes to it do not affect this list.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            var dict = new Dictionary<string, string>();
            foreach (var d in this)
            {
                dict[d.Key] = d.StringValue;
            }
            return dict;
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// 获得该对象的字符串表示，格式如:Key:值|Key:值
        /// </summary>
        /// <param name="paraList"></param>
        /// <returns></returns>
        public static string ToDsString(StringAndStringList1 paraList)
        {
            return ToDsString((List<StringAndString>)paraList);
        }

        /// <summary>
        /// 获得该对象的字符串表示，格式如:Key:值|Key:值
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        public static string ToDsString(List<StringAndString> modelList)
        {
            // Uses the same escaping as StringAndStringDict1.ToDsString: ':' becomes '：', '|' is
            // removed, and an empty value is written as "key:". Example: key "w" with "1|2" and
            // key "h" with "a:b" give "w:12|h:a：b".
            if (modelList == null || modelList.Count == 0) return String.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < modelList.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append(modelList[i].Key.Replace(":", "：").Replace("|", ""));
                }
                else
                {
                    sb.Append("|");
                    sb.Append(modelList[i].Key.Replace(":", "：").Replace("|", ""));
                }
                sb.Append(":");
                if (!string.IsNullOrEmpty(modelList[i].StringValue))
                    sb.Append(modelList[i].StringValue.Replace(":", "：").Replace("|", ""));
            }
            return sb.ToString();
        }

        public static StringAndStringList1 ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara)) return null;
            return new StringAndStringList1(strPara);
        }
    }

    /// <summary>
    /// 输出格式：个数||Key::值||Key::值
    /// </summary>
    public class StringAndStringList2 : List<StringAndString>
    {
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.双竖线_双冒号_含个数; }

        public StringAndStringList2() { }

        public StringAndStringList2(string strStore)
        {
            if (string.IsNullOrEmpty(strStore)) return;
            // Segments are split on "||" with empty ones dropped, and the first segment holds the
            // item count and is skipped unchecked. Every later segment is split on "::" into key
            // and value, and anything after a second "::" is lost. Example: "2||a::1||b::2" gives
            // a→1 and b→2.
            var strAry = strStore.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            int count = strAry.Count();
            if (count < 1) return;
            for (int i = 1; i < count; i++)
            {
                var items = strAry[i].Split(new string[] { "::" }, StringSplitOptions.None);
                if (items.Count() >= 2)
                { 
                    this.Add(new StringAndString() {Key = items[0], StringValue = items[1] });
                }
            }
        }
        /// <summary>
        /// 判断Key是否已经存在
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public bool IsContainKey(string strName)
        {
            foreach (var m in this)
            {
                if (m.Key == strName)
                    return true;
            }
            return false;
        }
        public void ClearStringValue()
        {
            foreach (var m in this)
            {
                m.StringValue = "";
            }
        }

        /// <summary>
        /// As in StringAndStringList1.ToDictionary, a repeated key keeps its last value.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            var dict = new Dictionary<string, string>();
            foreach (var d in this)
            {
                dict[d.Key] = d.StringValue;
            }
            return dict;
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// 获得该对象的字符串表示，格式如:个数||Key::值||Key::值
        /// </summary>
        /// <param name="paraList"></param>
        /// <returns></returns>
        public static string ToDsString(StringAndStringList2 paraList)
        {
            // Writes the count, then each item as ||key::value. Only the doubled sequences "::"
            // and "||" are removed from keys and values, so single ':' or '|' characters pass
            // through. Example: key "x" with value "p::q" gives "1||x::pq".
            if (paraList == null || paraList.Count == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(paraList.Count);
            for (int i = 0; i < paraList.Count; i++)
            {
                sb.Append("||");
                sb.Append(paraList[i].Key.Replace("::", "").Replace("||", ""));
                sb.Append("::");
                if (!string.IsNullOrEmpty(paraList[i].StringValue))
                    sb.Append(paraList[i].StringValue.Replace("::", "").Replace("||", ""));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获得该对象的字符串表示，格式如:个数||Key::值||Key::值
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        public static string ToDsString(List<StringAndString> modelList)
        {
            // Gives the same output as the overload above for any List<StringAndString>.
            if (modelList == null || modelList.Count == 0) return String.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(modelList.Count);
            for (int i = 0; i < modelList.Count; i++)
            {
                sb.Append("||");
                sb.Append(modelList[i].Key.Replace("::", "").Replace("||", ""));
                sb.Append("::");
                if (!string.IsNullOrEmpty(modelList[i].StringValue))
                    sb.Append(modelList[i].StringValue.Replace("::", "").Replace("||", ""));
            }
            return sb.ToString();
        }

        public static StringAndStringList2 ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara)) return null;
            return new StringAndStringList2(strPara);
        }

    }
}
