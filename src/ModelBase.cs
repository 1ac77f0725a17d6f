/*
 * Small key/value model types and a list type, each able to write itself as delimited text and
 * rebuild itself from it. A single pair uses "key:value", and lists join pairs with "|". When
 * writing, ASCII colons in text keys or values become the full-width "：", and the list formats
 * also drop "|", so splitting on parse yields the same number of pieces. The classes are also
 * marked for binary and data-contract serialization. Some offer ToDict conversions, and
 * LongAndDouble provides comparers keyed on the ID.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Elnotra.Model
{
    [Serializable]
    [DataContract]
    public class StringAndInt
    {
        protected string _key;
        protected int _intValue;
        public StringAndInt() { }
        public StringAndInt(string key, int intValue) { _key = key; _intValue = intValue; }
        /// <summary>
        /// Accepts exactly one colon: "pump:5" gives Key pump and IntValue 5. "a:b:5", or text
        /// without a colon, leaves Key null and IntValue 0. A non-integer after the colon throws
        /// from Convert.ToInt32, and a null string throws from Split.
        /// </summary>
        public StringAndInt(string strPara)
        {
            string[] strArray = strPara.Split(new char[] { ':' });
            if (strArray.Count() == 2)
            {
                _key = strArray[0];
                _intValue = Convert.ToInt32(strArray[1]);
            }
        }
        [DataMember]
        public string Key { get { return _key; } set { _key = value; } }
        [DataMember]
        public int IntValue { get { return _intValue; } set { _intValue = value; } }
        public override string ToString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// Colons in the key become full-width, so the text splits back into exactly two parts. An
        /// empty or null key is written as " :n", which the string constructor reads back with Key
        /// " " rather than an empty string.
        /// </summary>
        public static string ToDsString(StringAndInt model)
        {
            if (!string.IsNullOrEmpty(model._key))
            {
                return string.Format("{0}:{1}", model._key.Replace(":", "："), model._intValue);
            }
            else
            {
                return string.Format(" :{0}", model._intValue);
            }
        }

        public static StringAndInt ToParameter(string strPara)
        {
            return new StringAndInt(strPara);
        }
        /// <summary>
        /// Returns a fixed member of eKeyAndValueToStringSplitType describing the format ToDsString
        /// writes.
        /// </summary>
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单冒号; }
        /// <summary>
        /// A later item whose Key already exists is skipped, so the first value for each key wins.
        /// A null list gives null rather than an empty dictionary.
        /// </summary>
        public static Dictionary<string, int> ToDict(List<StringAndInt> list)
        {
            if (list == null)
            {
                return null;
            }
            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (StringAndInt iInfo in list)
            {
                if (!dict.ContainsKey(iInfo.Key))
                {
                    dict[iInfo.Key] = iInfo.IntValue;
                }
            }
            return dict;
        }
    }
    /// <summary>
    /// 20150330 为方便选择接头螺栓用，自定义了一个百份比
    /// </summary>
    [Serializable]
    [DataContract]
    public class StringAndIntPercent : StringAndInt
    {
        private double _percent;
        public StringAndIntPercent() { }
        /// <summary>
        /// percent arrives as an int and is stored as a double. ToString writes the key and value
        /// separated by a space and leaves out Percent, so its output does not use the colon format
        /// of the base class.
        /// </summary>
        public StringAndIntPercent(string key, int intValue, int percent) { _key = key; _intValue = intValue; _percent = percent; }
        [DataMember]
        public double Percent { get { return _percent; } set { _percent = value; } }
        public override string ToString()
        {
            return _key + " " + _intValue;

        }
    }

    [Serializable]
    [DataContract]
    public class StringAndObject
    {
        protected string _key;
        protected object _objValue;
        public StringAndObject() { }
        public StringAndObject(string key, object objValue) { _key = key; _objValue = objValue; }
        [DataMember]
        public string Key { get { return _key; } set { _key = value; } }
        [DataMember]
        public object ObjectValue { get { return _objValue; } set { _objValue = value; } }

        /// <summary>
        /// Follows the same first-value-wins rule and null-for-null result as StringAndInt.ToDict.
        /// </summary>
        public static Dictionary<string, object> ToDict(List<StringAndObject> list)
        {
            if (list == null)
            {
                return null;
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (StringAndObject iInfo in list)
            {
                if (!dict.ContainsKey(iInfo.Key))
                {
                    dict.Add(iInfo.Key, iInfo._objValue);
                }
            }
            return dict;
        }
    }
    #region 存储Dictionary类型相关的存储
    [Serializable]
    [DataContract]
    public class LongAndStringList1 : List<LongAndString>
    {
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单冒号; }
        public LongAndStringList1() { }
        /// <summary>
        /// Each key/value pair of dict becomes one LongAndString, with ID taken from the key.
        /// </summary>
        public LongAndStringList1(LongAndStringDict1 dict)
        {
            if (dict == null || dict.Count() == 0)
            {
                return;
            }
            foreach (var iInfo in dict)
            {
                Add(new LongAndString() { ID = iInfo.Key, StringValue = iInfo.Value });
            }
        }
        public LongAndStringList1(string strStore)
        {
            if (string.IsNullOrEmpty(strStore))
            {
                return;
            }
            string[] strArr;
            // Without "|", the whole string is one "id:value" pair, and text with no colon adds
            // nothing. A non-numeric id throws from Convert.ToInt64.
            if (!strStore.Contains("|"))
            {
                if (strStore.Contains(":"))
                {
                    strArr = strStore.Split(new char[] { ':' });
                    if (strArr.Count() >= 2)
                    {
                        Add(new LongAndString(Convert.ToInt64(strArr[0]), strArr[1]));
                    }
                }
                return;
            }
            string[] strArrAll = strStore.Split(new char[] { '|' }, StringSplitOptions.None);
            foreach (string str in strArrAll)
            {
                if (str.Contains(":"))
                {
                    // Only the text between the first and second colon is kept, so "1:a:b" stores
                    // a. ToDsString turns colons in values into "：", so its own output keeps one
                    // colon per pair.
                    strArr = str.Split(new char[] { ':' });
                    if (strArr.Count() >= 2)
                    {
                        Add(new LongAndString(Convert.ToInt64(strArr[0]), strArr[1]));
                    }
                }
            }
        }
        /// <summary>
        /// 获取refList中与本类ID相同但StringValue不同的项
        /// </summary>
        /// <param name="refList"></param>
        public LongAndStringList1 GetDifferenceItem(List<LongAndString> refList)
        {
            // Returns null, not an empty list, when refList is null or empty.
            if (refList == null || refList.Count() == 0)
            {
                return null;
            }
            LongAndStringList1 list = new LongAndStringList1();
            foreach (var x in this)
            {
                // The first refList item with the same ID is looked up, and that refList item, not
                // this list's item, is added when the values differ. IDs found only in refList are
                // ignored. Example: this {1:a, 2:b} with refList {1:a, 2:c, 3:d} gives {2:c}.
                LongAndString itemRef = refList.Where(y => { return y.ID == x.ID; }).FirstOrDefault();
                if (itemRef != null && itemRef.StringValue != x.StringValue)
                {
                    list.Add(itemRef);
                }
            }
            return list;
        }
        public string ToDsString()
        {
            if (this == null || this.Count() == 0)
            {
                return "";
            }
            // Sorts a copy with LongAndString.Comparer, so the list keeps its own order while the
            // text follows the comparer's order.
            List<LongAndString> list = new List<LongAndString>(this);
            list.Sort(new LongAndString.Comparer());
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(list.First().ID);
            strBuilder.Append(":");
            if (!string.IsNullOrEmpty(list.First().StringValue))
            {
                // In values, ":" becomes "：" and "|" is removed, so the string constructor splits
                // each pair back apart. A null or empty value is written as "id:", which the
                // parser reads back as an empty string.
                strBuilder.Append(list.First().StringValue.Replace(":","：").Replace("|", ""));
            }
            for (int i = 1; i < list.Count(); i++)
            {
                strBuilder.Append("|");
                strBuilder.Append(list[i].ID);
                strBuilder.Append(":");
                string str = list[i].StringValue;
                if (!string.IsNullOrEmpty(str))
                {
                    strBuilder.Append(str.Replace(":","：").Replace("|", ""));
                }
            }
            return strBuilder.ToString();
        }
        public static LongAndStringList1 ToParameter(string strPara)
        {
            return new LongAndStringList1(strPara);
        }
    }
    #endregion
    [Serializable]
    [DataContract]
    public class LongAndDouble
    {
        private long _id;
        private double _doubleValue;
        public LongAndDouble() { }
        public LongAndDouble(long id, double doubleValue) { _id = id; _doubleValue = doubleValue; }
        public LongAndDouble(long id, decimal doubleValue) { _id = id; _doubleValue = Convert.ToDouble(doubleValue); }
        public LongAndDouble(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return;
            }
            var strArr = strPara.Split(new char[] { ':' });
            _id = Convert.ToInt64(strArr[0]);
            _doubleValue = Convert.ToDouble(strArr[1]);
        }
        [DataMember]
        public long ID { get { return _id; } set { _id = value; } }
        [DataMember]
        public double DoubleValue { get { return _doubleValue; } set { _doubleValue = value; } }
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单冒号; }
        /// <summary>
        /// Formats with the current culture, so under a culture with a comma decimal separator 1.5
        /// is written as "7:1,5".
        /// </summary>
        public static string ToDsString(LongAndDouble model)
        {
            return string.Format("{0}:{1}", model.ID, model.DoubleValue);
        }

        public static LongAndDouble ToParameter(string strPara)
        {
            return new LongAndDouble(strPara);
        }
        public class LongAndDoubleComparer : IComparer<LongAndDouble>
        {
            /// <summary>
            /// Orders by ID only. Because IDs are whole numbers, the 0.01 tolerance makes two items
            /// equal only when their IDs are identical.
            /// </summary>
            int IComparer<LongAndDouble>.Compare(LongAndDouble obj1, LongAndDouble obj2)
            {
                if (Math.Abs(obj1.ID - obj2.ID) < 0.01) { return 0; }
                if (obj1.ID > obj2.ID) { return 1; } else { return -1; }
            }
        }
        public class LongAndDoubleEqualComparer : IEqualityComparer<LongAndDouble>
        {
            /// <summary>
            /// Two items are equal only when their IDs are identical, since different IDs differ by
            /// at least 1; DoubleValue is ignored. The hash is the ID cast to int, which keeps only
            /// the low 32 bits of a large ID.
            /// </summary>
            public bool Equals(LongAndDouble lhs, LongAndDouble rhs)
            {
                if (Math.Abs(lhs.ID - rhs.ID) < 1) { return true; }
                return false;
            }
            public int GetHashCode(LongAndDouble obj)
            {
                return (int)obj.ID;
            }
        }
    }
    [Serializable]
    [DataContract]
    public class StringAndDoubleList : List<StringAndDouble>
    {
        public StringAndDoubleList() { }
        /// <summary>
        /// Each "|" segment needs at least one colon: the part before it is the key, and the part
        /// between the first and second colon is the value, read with the current culture.
        /// "a:1.5|b:2" gives two items, and a non-numeric value throws.
        /// </summary>
        public StringAndDoubleList(string strStore)
        {
            if (string.IsNullOrEmpty(strStore))
            {
                return;
            }
            string[] strArrAll = strStore.Split(new char[] { '|' }, StringSplitOptions.None);
            foreach (string str in strArrAll)
            {
                string[] strArr = str.Split(new char[] { ':' });
                if (strArr.Count() >= 2)
                {
                    this.Add(new StringAndDouble(strArr[0], Convert.ToDouble(strArr[1])));
                }
            }
        }
        /// <summary>
        /// Keeps list order and writes each pair as key:value with "|" between pairs. Colons in
        /// keys become "：" and "|" is dropped, while values use the current culture, as the
        /// constructor expects.
        /// </summary>
        public string ToDsString()
        {
            if (this == null || this.Count() == 0)
            {
                return "";
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(this.First().Key.Replace(":", "：").Replace("|", ""));
            strBuilder.Append(":");
            strBuilder.Append(this.First().DoubleValue);
            for (int i = 1; i < this.Count(); i++)
            {
                strBuilder.Append("|");
                strBuilder.Append(this[i].Key.Replace(":", "：").Replace("|", ""));
                strBuilder.Append(":");
                strBuilder.Append(this[i].DoubleValue);
            }
            return strBuilder.ToString();
        }
        public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单竖线_单冒号; }
        public static StringAndDoubleList ToParameter(string strPara)
        {
            return new StringAndDoubleList(strPara);
        }
    }
}
