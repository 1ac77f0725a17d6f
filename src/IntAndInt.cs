/*
 * Holds an int key with an int value and converts it to and from "key:value" text. ToDsString
 * writes the form that the string constructor parses, and ToParameter wraps that constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class IntAndInt
    {
        private int _id;
        private int _intValue;

        public IntAndInt() { }

        public IntAndInt(int id, int value)
        {
            _id = id;
            _intValue = value;
        }

        /// <summary>
        /// There is no empty check here. Null input throws NullReferenceException, text without a
        /// colon throws IndexOutOfRangeException, and "4:9" gives ID 4 and value 9.
        /// </summary>
        public IntAndInt(string strPara)
        {
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt32(vs[0]);
            _intValue = Convert.ToInt32(vs[1]);
        }

        [DataMember]
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public int IntValue
        {
            set { _intValue = value; }
            get { return _intValue; }
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static string ToDsString(IntAndInt model)
        {
            return String.Format("{0}:{1}", model.ID, model.IntValue);
        }

        public static IntAndInt ToParameter(string strPara)
        {
            return new IntAndInt(strPara);
        }
    }
}
