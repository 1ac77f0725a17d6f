/*
 * Holds one operating point (flow Q, head H, efficiency E, power P and NPSH) and moves it to and
 * from comma text. ToDsString writes six invariant-culture fields that ResetParas, the string
 * constructor and ToParameter read back; each of these first takes the second '|' segment when the
 * text has one. The rounding methods change the object in place and return it for chaining. The
 * nested Comparer orders points by one member, and EqualComparer tests equality by Q and H within
 * a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Elnotra.Model
{
	/// <summary>
	/// 工况点模型，包括流量、定点扬程、相对能效（特性曲线）、输入功率
	/// 2015/10/15：增加NPSHR
	/// </summary>
	public class GroupPoint : ICloneable
	{
		private int id;
		/// <summary>
		/// ID 工况ID
		/// </summary>
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}


        /// <summary>
        /// 流量(m³/h)
        /// </summary>
        public double Q { get; set; }


        /// <summary>
		/// 扬程(m)
		/// </summary>
        public double H { get; set; }


        /// <summary>
		/// 能效(%)
		/// </summary>
        public double E { get; set; }

		/// <summary>
		/// 功率(kW)
		/// </summary>
        public double P { get; set; }

        /// <summary>
        /// 必须气蚀余量， 2015/10/15增加
        /// </summary>
        public double NPSH { 
            get{
                return _npsh;
            }
            set{
                _npsh = value;
            }
        }
        /// <summary>
        /// Starts at -1, which stays whenever a constructor or parse does not supply NPSH.
        /// </summary>
        private double _npsh = -1;


        /// <summary>
        /// 默认构造函数
        /// </summary>
        public GroupPoint()
		{
		}

        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <param name="rhs">源数据</param>
        public GroupPoint(GroupPoint rhs)
        {
            // Copies every stored value, giving the same result as Clone but through the property
            // setters.
            ID = rhs.ID;
            Q = rhs.Q;
            H = rhs.H;
            E = rhs.E;
            P = rhs.P;
            NPSH = rhs.NPSH;
        }

        /// <summary>
        /// 根据数据创建对象
        /// </summary>
        public GroupPoint(string dsString)
        {
            // A null, empty or too-short string leaves the defaults, ID 0 and NPSH -1; non-numeric
            // fields throw from here.
            ResetParas(dsString);
        }


        /// <summary>
        /// 重置参数
        /// </summary>
        /// <param name="dsString">参数字符串</param>
        /// <returns>是否成功，若不成功不会改变现有参数值</returns>
        public bool ResetParas(string dsString)
        {
            // Returns false for null or empty text without touching any field.
            if (string.IsNullOrEmpty(dsString))
            {
                return false;
            }
            {
                //2020-08-06定制导出效率曲线导入平台适配
                string[] gc2 = dsString.Split(new char[] { '|' });
                // When a '|' is present, only the second segment is parsed and any further ones
                // are ignored. Example: "x|3,10,20,70,5" parses as "3,10,20,70,5", while "x|"
                // recurses on an empty string and returns false.
                int count = gc2.Count();
                if (count >= 2)
                {
                    return ResetParas(gc2[1]);
                }
            }
            string[] gc1 = dsString.Split(new char[] { ',' });
            // Fewer than five fields returns false with nothing changed. A field that is not a
            // number throws before any field is assigned.
            if (gc1.Count() < 5) return false;
            int id = Convert.ToInt32(gc1[0]);
            double q = Convert.ToDouble(gc1[1], CultureInfo.InvariantCulture);
            double h = Convert.ToDouble(gc1[2], CultureInfo.InvariantCulture);
            double e = Convert.ToDouble(gc1[3], CultureInfo.InvariantCulture);
            double p = Convert.ToDouble(gc1[4], CultureInfo.InvariantCulture);
            // A five-field string keeps the current NPSH rather than resetting it.
            double npsh = gc1.Count() > 5 ? Convert.ToDouble(gc1[5], CultureInfo.InvariantCulture) : NPSH;
            ID = id; Q = q; H = h; E = e; P = p; NPSH = npsh;
            return true;
        }

        /// <summary>
        /// 转换为工况点
        /// </summary>
        /// <param name="dsString">工况点文本</param>
        /// <returns>工况点对象，若不符则返回null</returns>
        public static GroupPoint ToParameter(string dsString)
        {
            if (string.IsNullOrEmpty(dsString))
            {
                return null;
            }
            {
                //2020-08-06定制导出效率曲线导入平台适配
                string[] gc2 = dsString.Split(new char[] { '|' });
                int count = gc2.Count();
                if (count >= 2)
                {
                    return ToParameter(gc2[1]);
                }
            }
            string[] gc1 = dsString.Split(new char[] { ',' });
            if (gc1.Count() < 5) return null;
            // Uses the same '|' rule as ResetParas, but a missing sixth field gives NPSH -1, and
            // fewer than five fields give null rather than false.
            return new GroupPoint
            {
                ID = Convert.ToInt32(gc1[0]),
                Q = Convert.ToDouble(gc1[1], CultureInfo.InvariantCulture),
                H = Convert.ToDouble(gc1[2], CultureInfo.InvariantCulture),
                E = Convert.ToDouble(gc1[3], CultureInfo.InvariantCulture),
                P = Convert.ToDouble(gc1[4], CultureInfo.InvariantCulture),
                NPSH = gc1.Count() > 5 ? Convert.ToDouble(gc1[5], CultureInfo.InvariantCulture) : -1
            };
        }

        /// <summary>
        /// 相同参数构造函数
        /// </summary>
		public GroupPoint(int id, double q, double h, double e, double p)
		{
		    // NPSH is not passed and keeps its -1 start value.
		    ID = id;
		    Q = q;
		    H = h;
		    E = e;
		    P = p;
		}

        /// <summary>
		/// 相同参数构造函数,2015/10/15增加
		/// </summary>
		public GroupPoint(int id, double q, double h, double e, double p, double npsh)
        {
            ID = id;
            Q = q;
            H = h;
            E = e;
            P = p;
            NPSH = npsh;
        }


		/// <summary>
		/// 获取文本：流量：扬程：能效：功率
		/// </summary>
		/// <returns>工程单位的格式化文本</returns>
		public override string ToString()
		{
            // Formats with the current culture and one decimal and leaves out ID and NPSH. Because
            // its fields carry labels, the comma parsers here cannot read this text back.
            return string.Format("Q:{0:0.0},H:{1:0.0},E:{2:0.0},P:{3:0.0}", Q, H, E, P);
		}

        /// <summary>
        /// 获取文本
        /// </summary>
        public string ToDsString()
        {
            // Round-trips with ResetParas and ToParameter: six fields in invariant culture, so the
            // decimal point is always '.', and NPSH -1 is written as is.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", ID, Q, H, E, P, NPSH);
        }

        /// <summary>
		/// 保留小数位数
		/// </summary>
		/// <param name="decimals">小数位数</param>
		/// <returns>工况点对象</returns>
		public GroupPoint RoundAll(int decimals)
		{
            // Mutates this object. Math.Round with a digit count uses its default midpoint-to-even
            // rounding.
            Q = Math.Round(Q, decimals);
            H = Math.Round(H, decimals);
            E = Math.Round(E, decimals);
            P = Math.Round(P, decimals);
            NPSH = Math.Round(NPSH, decimals);
			return this;
		}

        /// <summary>
        /// 保留小数位数
        /// </summary>
        /// <param name="decimals">小数位数</param>
        /// <returns>工况点对象</returns>
		public GroupPoint RoundAll_Small(int decimals, double small=2)
        {
            // Values below small, negatives included, get three decimals whatever decimals says,
            // while NPSH is always rounded to decimals. Example: with decimals 1 and small 2, Q
            // 1.23456 becomes 1.235 and H 12.345 becomes 12.3.
            if (Q < small)
            {
                Q = Math.Round(Q, 3);
            }
            else
            {
                Q = Math.Round(Q, decimals);
            }

            if (H < small)
            {
                H = Math.Round(H, 3);
            }
            else
            {
                H = Math.Round(H, decimals);
            }

            if (E < small)
            {
                E = Math.Round(E, 3);
            }
            else
            {
                E = Math.Round(E, decimals);
            }

            if (P < small)
            {
                P = Math.Round(P, 3);
            }
            else
            {
                P = Math.Round(P, decimals);
            }

            NPSH = Math.Round(NPSH, decimals);
            return this;
        }




		/// <summary>
		/// 克隆对象
		/// </summary>
		/// <returns>克隆的对象</returns>
		public GroupPoint Clone()
		{
			// All members are value types, so the shallow copy is fully independent of the source.
			return (GroupPoint)MemberwiseClone();
		}

		/// <summary>
		/// Explicit ICloneable member that forwards to the typed Clone.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		}

        /// <summary>
        /// 比较器,默认按流量排序
        /// </summary>
        public class Comparer : IComparer<GroupPoint>
        {
            /// <summary>
            /// The member to order by; the default constructor argument makes it Q.
            /// </summary>
            private eSortType sortType;

            public Comparer(eSortType type = eSortType.Q)
            {
                sortType = type;
            }

            /// <summary>
            /// Explicit interface implementation, so the comparer must be used through
            /// IComparer&lt;GroupPoint&gt;.
            /// </summary>
            int IComparer<GroupPoint>.Compare(GroupPoint obj1, GroupPoint obj2)
            {
                if (sortType == eSortType.ID)
                {
                    if (obj1.ID == obj2.ID)
                    {
                        return 0;
                    }
                    else if (obj1.ID > obj2.ID)
                    {
                        return 1;
                    }
                    return -1;
                }
                else if (sortType == eSortType.Q)
                {
                    // Q, H, E and P treat differences under 0.0001 as equal, while ID compares
                    // exactly. Example: Q 5.00005 and 5.0 return 0.
                    if (Math.Abs(obj1.Q - obj2.Q) < 0.0001)
                    {
                        return 0;
                    }
                    else if (obj1.Q > obj2.Q)
                    {
                        return 1;
                    }
                    return -1;
                }
                else if (sortType == eSortType.H)
                {
                    if (Math.Abs(obj1.H - obj2.H) < 0.0001)
                    {
                        return 0;
                    }
                    else if (obj1.H > obj2.H)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (sortType == eSortType.E)
                {
                    if (Math.Abs(obj1.E - obj2.E) < 0.0001)
                    {
                        return 0;
                    }
                    else if (obj1.E > obj2.E)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // Reached for P and for any other enum value.
                    if (Math.Abs(obj1.P - obj2.P) < 0.0001)
                    {
                        return 0;
                    }
                    else if (obj1.P > obj2.P)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }

		/// <summary>
		/// Two points are equal when both Q and H differ by less than ignoreDis, which is 0.001 by
		/// default; ID, E, P and NPSH are ignored.
		/// </summary>
		public class EqualComparer : IEqualityComparer<GroupPoint>
		{
		    private double ignoreDis = 0.001;

		    public EqualComparer()
		    {
                ignoreDis = 0.001;
		    }

		    public EqualComparer(double dis)
		    {
		        ignoreDis = dis;
		    }

		    public bool Equals(GroupPoint lhs, GroupPoint rhs)
		    {
		        // Example with the default tolerance: Q 10.0 and 10.0005 with equal H match, while
		        // Q 10.0 and 10.002 do not.
		        if (Math.Abs(lhs.Q - rhs.Q) < ignoreDis && Math.Abs(lhs.H - rhs.H) < ignoreDis)
                {
                    return true;
                }
                return false;
		    }

		    public int GetHashCode(GroupPoint obj)
		    {
                // A constant hash sends every point to the same bucket, so points that are equal
                // within tolerance always meet and Equals alone decides.
                return 0; 
            }
        }

        public enum eSortType
        {
            ID=0,
            Q = 1,
            H = 2,
            E = 3,
            P = 4
        }
	}
}
