/*
 * Adds a text label to a point and stores labelled points as "N|label,x,y|..." text.
 * FeatPointString extends FeatPoint with StringValue, setting the base's x and y fields directly
 * in its constructors and carrying the label through cloning and binary serialization.
 * FeatPointStringList parses and writes the text form with invariant-culture numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Globalization;

namespace Elnotra.Model
{
    [Serializable]
    [DataContract]
    public class FeatPointString
        :FeatPoint,
        ICloneable
    {
        private string _str;
        [DataMember]
        public string StringValue
        {
            get
            { return _str; }
            set
            { _str = value; }
        }


        public FeatPointString()
            : base()
        {
        }

        public FeatPointString(string name, FeatPoint pt)
            : base()
        {
            this._str = name;
            x = pt.X;
            y = pt.Y;
        }

        public FeatPointString(string name, double x, double y)
            : base()
        {
            this._str = name;
            this.x = x;
            this.y = y;
        }

        public FeatPointString(string name, int x, int y)
            : base()
        {
            this._str = name;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Copies through the properties; rhs must not be null.
        /// </summary>
        public FeatPointString(FeatPointString rhs)
            : base()
        {
            this.StringValue = rhs.StringValue;
            this.X = rhs.X;
            this.Y = rhs.Y;
        }

        public override string ToString()
        {
            return string.Format("{0} X:{1},Y:{2}", _str, x, y);
        }


        /// <summary>
        /// _str must not be null, or _str.ToString() throws. The format applies to both
        /// coordinates: "F1" gives "( A,1.5, 2.0 )".
        /// </summary>
        public string ToString(string format)
        {
            return "( " + _str.ToString() + "," + X.ToString(format) + ", " + Y.ToString(format) + " )";
        }

        public string ToString(string formatX, string formatY)
        {
            return "( " + _str.ToString() + "," + X.ToString(formatX) + ", " + Y.ToString(formatY) + " )";
        }

        /// <summary>
        /// MemberwiseClone copies every field, the base coordinates included, into a new object;
        /// the label string reference is shared.
        /// </summary>
        public new FeatPointString Clone()
        {
            return (FeatPointString)this.MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Compares X and Y exactly and ignores StringValue, so points with different labels but
        /// equal coordinates are equal. A plain FeatPoint never equals one of these.
        /// </summary>
        public override bool Equals(object obj)
        {
            FeatPointString pt = obj as FeatPointString;
            if (pt == null)
                return false;
            if (this.X == pt.X && this.Y == pt.Y)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Hashes X and Y, the fields Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }


        ///////////////////////////////////////////////////////////////////////////
        // Serialization
        /////////
        protected FeatPointString(SerializationInfo info, StreamingContext context)
        {
            int schema = info.GetInt32("schema");
            // These keys must match the ones written in GetObjectData; SerializationInfo throws if
            // a key is missing.
            StringValue = info.GetString("Str");
            X = info.GetDouble("X");
            Y = info.GetDouble("Y");
        }


        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("schema", 11/*StreamVersion*/);
            // These key names are the ones the serialization constructor reads back, so renaming
            // one breaks reading of previously stored data.
            info.AddValue("Str", StringValue);
            info.AddValue("X", X);
            info.AddValue("Y", Y);
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////
    public class FeatPointStringList : List<FeatPointString>
    {
        public FeatPointStringList() { }

        /// <summary>
        /// Skips part 0 (the count). Each later part must be "label,x,y", so a label containing ','
        /// or '|' splits wrongly and does not round-trip. Example: "1|A,1,2" gives label A at
        /// (1,2).
        /// </summary>
        public FeatPointStringList(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return;
            string[] ss = strPara.Split('|');
            int nCount = ss.Count();
            if (nCount < 1)
                return;

            for (int k = 1; k < nCount; k++)
            {
                string[] pp = ss[k].Split(',');

                FeatPointString pt = new FeatPointString();
                pt.StringValue = pp[0];
                pt.X = Convert.ToDouble(pp[1], CultureInfo.InvariantCulture);
                pt.Y = Convert.ToDouble(pp[2], CultureInfo.InvariantCulture);

                Add(pt);
            }
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        /// <summary>
        /// Null and empty input give "", the same as FeatPointList.ToDsString.
        /// </summary>
        public static string ToDsString(List<FeatPointString> points)
        {
            if (points == null || points.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(points.Count);
            for (int k = 0; k < points.Count; k++)
            {
                sb.Append("|");
                sb.Append(points[k].StringValue);
                sb.Append(",");
                sb.Append(points[k].X.ToString(CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(points[k].Y.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns null for null or empty text; otherwise runs the same parse as the constructor.
        /// </summary>
        public static List<FeatPointString> ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return null;

            string[] ss = strPara.Split('|');
            int nCount = ss.Count();
            if (nCount < 1)
                return null;

            return new FeatPointStringList(strPara);
        }
    }
}
