/*
 * Data contract holding a long ID, a decimal value and a text value. It has only the parameterless
 * constructor and no text conversion, so all three properties are filled through the setters or by
 * the serializer.
 */
using System;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class LongAndDecimalEx
    {
        private long _id;
        private decimal _decimalValue;
        private string _stringValue;

        public LongAndDecimalEx() { }


        [DataMember]
        public long ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public decimal DecimalValue
        {
            set { _decimalValue = value; }
            get { return _decimalValue; }
        }

        [DataMember]
        public string StringValue
        {
            set { _stringValue = value; }
            get { return _stringValue; }
        }
    }

}
