/*
 * Holds an X/Y range and converts it to and from comma-separated text. The first field is a tag,
 * and the next four fields are minX, maxX, minY and maxY in the invariant culture. ToDsString
 * writes the tag "V1", and both parsers skip the first field without checking it, so text written
 * by ToDsString reads back to the same four values. The string constructor and ToParameter parse
 * the same way but differ on bad input.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

namespace Elnotra.Model
{
    [DataContract]
    public class Boundary
    {
        /// <summary>
        /// All four limits default to 0, and no code checks that a min is at most its max, so a
        /// reversed range is stored as given.
        /// </summary>
        private double _minX = 0;
        private double _maxX = 0;
        private double _minY = 0;
        private double _maxY = 0;

        public Boundary() { }
        public Boundary(double minX, double maxX, double minY, double maxY)
        {
            this._minX = minX;
            this._maxX = maxX;
            this._minY = minY;
            this._maxY = maxY;
        }

        /// <summary>
        /// Null, empty or fewer than five fields leave all four values at 0. A non-numeric field
        /// throws FormatException, and fields after the fifth are ignored.
        /// </summary>
        public Boundary(string strPara)
        {
            if (string.IsNullOrEmpty(strPara)) return;
            string[] arryStrPara = strPara.Split(',');
            if (arryStrPara.Count() < 5) return;
            this._minX = Convert.ToDouble(arryStrPara[1], CultureInfo.InvariantCulture);
            this._maxX = Convert.ToDouble(arryStrPara[2], CultureInfo.InvariantCulture);
            this._minY = Convert.ToDouble(arryStrPara[3], CultureInfo.InvariantCulture);
            this._maxY = Convert.ToDouble(arryStrPara[4], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike the string constructor, returns null rather than an all-zero boundary when the
        /// text is empty or has fewer than five fields.
        /// </summary>
        public static Boundary ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara)) return null;
            string[] arryStrPara = strPara.Split(',');
            if (arryStrPara.Count() < 5) return null;
            Boundary model = new Boundary();
            model._minX = Convert.ToDouble(arryStrPara[1], CultureInfo.InvariantCulture);
            model._maxX = Convert.ToDouble(arryStrPara[2], CultureInfo.InvariantCulture);
            model._minY = Convert.ToDouble(arryStrPara[3], CultureInfo.InvariantCulture);
            model._maxY = Convert.ToDouble(arryStrPara[4], CultureInfo.InvariantCulture);
            return model;
        }

        [DataMember]
        public double MinX
        {
            get { return _minX; }
            set { _minX = value; }
        }
        [DataMember]
        public double MaxX
        {
            get { return _maxX; }
            set { _maxX = value; }
        }
        [DataMember]
        public double MinY
        {
            get { return _minY; }
            set { _minY = value; }
        }
        [DataMember]
        public double MaxY
        {
            get { return _maxY; }
            set { _maxY = value; }
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        /// <summary>
        /// Numbers are written in the invariant culture, as parsing reads them, e.g. (0, 10, -5, 5)
        /// gives "V1,0,10,-5,5".
        /// </summary>
        public static string ToDsString(Boundary point)
        {
            return String.Format(CultureInfo.InvariantCulture, "V1,{0},{1},{2},{3}", point._minX, point._maxX, point._minY, point._maxY);
        }
        
    }
}
