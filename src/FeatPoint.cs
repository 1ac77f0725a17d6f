using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Globalization;

namespace Elnotra.Model
{
    /// <summary>
    /// 特征点，曲线上的一个坐标点
    /// </summary>
    [Serializable]
    public class FeatPoint
        : ICloneable,
        ISerializable
    {
        protected double x;
        protected double y;

        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public FeatPoint() { }

        public FeatPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Memberwise copy, so a derived point such as FeatPointString keeps its type and fields.
        /// </summary>
        public FeatPoint Clone()
        {
            return (FeatPoint)this.MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Parses a point's own text "x,y"; null for empty text or fewer than two fields, and a
        /// field that is not a number throws.
        /// </summary>
        public static FeatPoint ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return null;

            string[] pp = strPara.Split(',');
            if (pp.Count() < 2)
                return null;

            return new FeatPoint(Convert.ToDouble(pp[0], CultureInfo.InvariantCulture), Convert.ToDouble(pp[1], CultureInfo.InvariantCulture));
        }

        ///////////////////////////////////////////////////////////////////////////
        // Serialization
        /////////
        protected FeatPoint(SerializationInfo info, StreamingContext context)
        {
            x = info.GetDouble("X");
            y = info.GetDouble("Y");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("X", X);
            info.AddValue("Y", Y);
        }
    }
}
