/*
 * Pairs an int ID with a double and converts them to and from "ID:value" text, and ToParameter
 * parses what ToDsString writes.
 */
using System;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// 输出格式：Int64,Double
    /// </summary>
    [Serializable]
	[DataContract]
    public class IntAndDouble 
    {
        public IntAndDouble() { }

        public IntAndDouble(int id,double value)
        {
            _id = id;
            _doubleValue = value;
        }

        /// <summary>
        /// Splits on ':' and reads the first two parts with the current culture. Text without ':'
        /// throws IndexOutOfRangeException, a null string throws NullReferenceException, and
        /// non-numeric parts throw FormatException.
        /// </summary>
        public IntAndDouble(string strPara)
        {
            string[] temStr = strPara.Split(':');
            _id = Convert.ToInt32(temStr[0]);
            _doubleValue = Convert.ToDouble(temStr[1]);
        }

        private int _id;
        [DataMember]
        public int ID
        { 
            get{ return _id; }
            set{ _id = value; }
        }

        private double _doubleValue;
        [DataMember]
        public double DoubleValue
        { 
            get{return _doubleValue;}
            set{_doubleValue=value;}
        }

		public eKeyAndValueToStringSplitType GetSplitType() { return eKeyAndValueToStringSplitType.单冒号; }

		public static string ToDsString(IntAndDouble model)
		{
			// The double is formatted with the current culture, which matches how the string
			// constructor parses it.
			return string.Format("{0}:{1}", model.ID, model._doubleValue);
		}

		public static IntAndDouble ToParameter(string strPara)
		{
			return new IntAndDouble(strPara);
		}
    }
}
