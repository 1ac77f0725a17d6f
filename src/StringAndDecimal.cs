/*
 * Pairs a text key with a decimal value. ToString and ToDsString write "key:value" with colons in
 * the key escaped, and the string constructor parses that text back. ToDict builds a lookup from a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class StringAndDecimal
    {
        public StringAndDecimal() { }

        public StringAndDecimal(string key, decimal decimalValue)
        {
            this._key = key;
            this._decimalValue = decimalValue;
        }

        /// <summary>
        /// Only exactly two parts are parsed. "a:1.5" gives key "a" and value 1.5, while "a:b:1"
        /// leaves the key null and the value 0. A non-numeric value throws FormatException.
        /// </summary>
        public StringAndDecimal(string strPara)
        {
            string[] vs = strPara.Split(':');
            if (vs.Count() == 2)
            {
                _key = vs[0];
                _decimalValue = Convert.ToDecimal(vs[1]);
            }
        }
        private string _key;

        [DataMember]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private decimal _decimalValue;

        [DataMember]
        public decimal DecimalValue
        {
            get { return _decimalValue; }
            set { _decimalValue = value; }
        }

        public override string ToString()
        {
            return ToDsString(this);
        }
        public static string ToDsString(StringAndDecimal point)
        {
            // A null or empty key is written as a space, so parsing the result yields key " ".
            // Colons in the key become full-width colons so the split still finds two parts.
            if (!string.IsNullOrEmpty(point._key))
                return String.Format("{0}:{1}", point._key.Replace(":", "："), point._decimalValue);
            else
                return String.Format(" :{0}", point._decimalValue);
        }
        public static StringAndDecimal ToParameter(string strPara)
        {
            return new StringAndDecimal(strPara);
        }
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static Dictionary<string, decimal> ToDict(List<StringAndDecimal> list)
        {
            // Null input gives null, and an empty list gives an empty dictionary. For repeated
            // keys the first value is kept. A null Key throws ArgumentNullException from
            // ContainsKey.
            if (list == null)
                return null;

            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            foreach (StringAndDecimal p in list)
            {
                if (!result.ContainsKey(p.Key))
                    result.Add(p.Key, p.DecimalValue);
            }

            return result;
        }
    }
}
