/*
 * Pairs a text key with a double value. ToString and ToDsString write it as "key:value" with
 * colons in the key escaped, the string constructor parses it back, and ToDict gathers a list into
 * a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class StringAndDouble
    {
        public StringAndDouble() { }

        public StringAndDouble(string key, double doubleValue)
        {
            this._key = key;
            this._doubleValue = doubleValue;
        }

        public StringAndDouble(string strPara)
        {
            string[] vs = strPara.Split(':');
            if (vs.Count() == 2)
            {
                _key = vs[0];
                _doubleValue = Convert.ToDouble(vs[1]);
            }
        }
        private string _key;

        [DataMember]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private double _doubleValue;

        [DataMember]
        public double DoubleValue
        {
            get { return _doubleValue; }
            set { _doubleValue = value; }
        }

        public override string ToString()
        {
            return ToDsString(this);
        }
        public static string ToDsString(StringAndDouble model)
        {
            // A null or empty key is written as a space, which parses back as key " ".
            if (!string.IsNullOrEmpty(model._key))
                return String.Format("{0}:{1}", model._key.Replace(":", "："), model._doubleValue);
            else
                return String.Format(" :{0}", model._doubleValue);
        }
        public static StringAndDouble ToParameter(string strPara)
        {
            return new StringAndDouble(strPara);
        }
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static Dictionary<string, double> ToDict(List<StringAndDouble> list)
        {
            // Null input returns null. Otherwise the first value for each key is kept and later
            // duplicates are skipped. A null Key makes ContainsKey throw ArgumentNullException.
            if (list == null)
                return null;

            Dictionary<string, double> result = new Dictionary<string, double>();
            foreach (StringAndDouble p in list)
            {
                if (!result.ContainsKey(p.Key))
                    result.Add(p.Key, p.DoubleValue);

            }

            return result;
        }
    }
}
