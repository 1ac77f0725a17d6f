/*
 * Holds a 2-D point with a timestamp and a long identifier: the same shape as FeatTimePoint plus
 * id. The constructors accept double, int or decimal coordinates and store them as double, and
 * ToString puts the identifier first.
 */
using System;

namespace Elnotra.Model
{
    [Serializable]
    public class FeatTimePointEx
    {
        private long id;
        private DateTime t;
        private double x;
        private double y;

        public long ID
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime Time
        {
            get { return t; }
            set { t = value; }
        }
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

        public FeatTimePointEx() { }

        public FeatTimePointEx(long id, DateTime t, double x, double y)
        {
            this.id = id;
            this.t = t;
            this.x = x;
            this.y = y;
        }

        public FeatTimePointEx(long id, DateTime t, int x, int y)
        {
            this.id = id;
            this.t = t;
            this.x = Convert.ToDouble(x);
            this.y = Convert.ToDouble(y);
        }

        public FeatTimePointEx(long id, DateTime t, decimal x, decimal y)
        {
            this.id = id;
            this.t = t;
            this.x = Convert.ToDouble(x);
            this.y = Convert.ToDouble(y);
        }

        public override string ToString()
        {
            // Placeholder {3} puts id first even though it is the last argument, giving text such
            // as "ID:7 Time:... X:1,Y:2".
            return string.Format("ID:{3} Time:{0} X:{1},Y:{2}", t, x, y,id);
        }
    }

}
