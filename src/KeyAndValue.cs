/*
 * Holds pump-curve point data and a list container, with a plain-text format for storing them.
 * GroupParaPoint holds one point and converts to and from a comma-separated record. It also rounds
 * its values in place and supplies comparers that order points by one chosen field or treat two
 * points as equal when Q and H are close. GroupPointList holds GroupPoint items and stores the
 * Clone() of each item it is built or reset from. It moves items by a relative offset and
 * serializes as a count followed by "|"-separated point records, which its string constructor
 * reads back by skipping the leading count.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Elnotra.Model;

namespace Elnotra.Model
{
    /// <summary>
    /// 点类，主要用于集合曲线及单个点的表达，并经常作为一些排序类的基础参数
    /// 加入参数集合后，同时加入几何曲线的表达方式，更通用了
    /// Pump curve point: Q flow, H head, E efficiency 0-100, P shaft power, NPSH.
    /// </summary>
    public class GroupParaPoint : ICloneable
    {
        private int id;
        /// <summary>
        /// 点ID，用于某些文档的开头为索引，无时可填0，有要求时请按要求填相应项
        /// </summary>
        public int ID { get { return id; } set { id = value; } }
        /// <summary>
        /// 流量 M3/H
        /// </summary>
        public double Q { get; set; }
        /// <summary>
        /// 扬程 M
        /// </summary>
        public double H { get; set; }
        /// <summary>
        /// 效率 （0 - 100）
        /// </summary>
        public double E { get; set; }
        /// <summary>
        /// 轴功率 KW
        /// </summary>
        public double P { get; set; }
        /// <summary>
        /// 必要汽蚀 - NPSH（m）
        /// </summary>
        public double NPSH { get { return _npsh; } set { _npsh = value; } }

        // 20200217 样本泵规格书需要显示喘振点等备注信息，点加参数
        public string Para { get; set; }

        /// <summary>
        /// NPSH starts at -1 rather than 0. Points made by the parameterless or five-value
        /// constructors, or parsed from five fields by ToParameter, therefore carry -1 when no NPSH
        /// is supplied.
        /// </summary>
        private double _npsh = -1;
        #region CTOR
        public GroupParaPoint() { }
        /// <summary>
        /// Copies every property, including Para, one by one, giving the same result as Clone.
        /// </summary>
        public GroupParaPoint(GroupParaPoint rhs)
        {
            ID = rhs.ID;
            Q = rhs.Q; H = rhs.H; E = rhs.E; P = rhs.P;
            NPSH = rhs.NPSH;
            Para = rhs.Para;
        }
        /// <summary>
        /// The result of ResetParas is ignored, so an empty or short string leaves a default point:
        /// ID 0, all values 0 and NPSH -1.
        /// </summary>
        public GroupParaPoint(string dsString)
        {
            ResetParas(dsString);
        }

        /// <summary>
        /// With "|" present only the part after the first "|" is parsed. Fields are
        /// ID,Q,H,E,P[,NPSH[,Para]]; with exactly five fields the NPSH already held is kept.
        /// </summary>
        public bool ResetParas(string dsString)
        {
            if (string.IsNullOrEmpty(dsString))
            {
                return false;
            }
            if (dsString.Contains("|"))
            {
                // Only the second segment is parsed. For "3|1,10.5,32,70,1.2" the record
                // 1,10.5,32,70,1.2 is read, and the leading 3 and any later segments are ignored.
                // The recursive call sees no "|" because Split removed all of them.
                string[] strArr = dsString.Split('|');
                int nCount = strArr.Count();
                if (nCount < 2)
                {
                    return false;
                }
                return ResetParas(strArr[1]);
            }
            // Fewer than five comma fields returns false before any property is set. With five or
            // more fields, a field that Convert cannot read throws, and properties assigned before
            // that field keep their new values.
            string[] strArr3 = dsString.Split(',');
            if (strArr3.Count() < 5)
            {
                return false;
            }
            ID = Convert.ToInt32(strArr3[0]);
            // Numbers are read with the invariant culture, so a record written by ToDsString
            // parses the same on any machine, and "10.5" is always ten and a half.
            Q = Convert.ToDouble(strArr3[1], CultureInfo.InvariantCulture);
            H = Convert.ToDouble(strArr3[2], CultureInfo.InvariantCulture);
            E = Convert.ToDouble(strArr3[3], CultureInfo.InvariantCulture);
            P = Convert.ToDouble(strArr3[4], CultureInfo.InvariantCulture);
            // ToParameter sets NPSH to -1 in the five-field case, so reusing an existing point and
            // creating a new one can give different NPSH values from the same text.
            if (strArr3.Count() > 5)
            {
                NPSH = Convert.ToDouble(strArr3[5], CultureInfo.InvariantCulture);
            }
            if (strArr3.Count() > 6)
            {
                Para = strArr3[6];
            }
            return true;
        }
        /// <summary>
        /// Uses the same format and rules as ResetParas but builds a new point. It returns null
        /// wherever ResetParas would return false, so callers must check for null.
        /// </summary>
        public static GroupParaPoint ToParameter(string dsString)
        {
            if (string.IsNullOrEmpty(dsString))
            {
                return null;
            }
            if (dsString.Contains("|"))
            {
                string[] strArr = dsString.Split('|');
                int nCount = strArr.Count();
                if (nCount < 2)
                {
                    return null;
                }
                return ToParameter(strArr[1]);
            }
            string[] strArr3 = dsString.Split(',');
            if (strArr3.Count() < 5)
            {
                return null;
            }
            GroupParaPoint keyAndPoint = new GroupParaPoint();
            keyAndPoint.ID = Convert.ToInt32(strArr3[0]);
            keyAndPoint.Q = Convert.ToDouble(strArr3[1], CultureInfo.InvariantCulture);
            keyAndPoint.H = Convert.ToDouble(strArr3[2], CultureInfo.InvariantCulture);
            keyAndPoint.E = Convert.ToDouble(strArr3[3], CultureInfo.InvariantCulture);
            keyAndPoint.P = Convert.ToDouble(strArr3[4], CultureInfo.InvariantCulture);
            keyAndPoint.NPSH = strArr3.Count() > 5 ? Convert.ToDouble(strArr3[5], CultureInfo.InvariantCulture) : -1;
            if (strArr3.Count() > 6)
            {
                keyAndPoint.Para = strArr3[6];
            }
            return keyAndPoint;
        }


        /// <summary>
        /// NPSH is not set here and keeps its initial value of -1.
        /// </summary>
        public GroupParaPoint(int id, double q, double h, double e, double p)
        {
            ID = id;
            Q = q;
            H = h;
            E = e;
            P = p;
        }
        /// <param name="npsh">如果要保持默认不参与比较的话需要填个负数，如-1</param>
        public GroupParaPoint(int id, double q, double h, double e, double p, double npsh)
        {
            ID = id;
            Q = q;
            H = h;
            E = e;
            P = p;
            NPSH = npsh;
        }
        /// <summary>
        /// 为主面板右侧曲线列表显示服务
        /// </summary>
        public override string ToString()
        {
            // Leaves out ID, NPSH and Para and rounds to one decimal, so the text is for display
            // and cannot be parsed back.
            return string.Format("Q:{0:0.0},H:{1:0.0},E:{2:0.0},P:{3:0.0}", Q, H, E, P);
        }
        #endregion
        #region 序列化相关方法
        /// <summary>
        /// Writes all seven fields in the order ResetParas reads them. For ID 1, Q 10.5, H 32, E
        /// 70, P 1.2, NPSH -1 and Para null the result is "1,10.5,32,70,1.2,-1,". Reading that back
        /// gives Para as an empty string rather than null.
        /// </summary>
        public string ToDsString()
        {
            // Comma-separated with invariant-culture numbers; a Para containing a comma is cut at
            // that comma when read back.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", ID, Q, H, E, P, NPSH, Para);
        }
        #endregion
        /// <summary>
        /// Rounds in place and returns this, not a copy, so chained calls change the original
        /// point. Math.Round uses banker's rounding by default, so 2.5 at zero decimals becomes 2.
        /// </summary>
        public GroupParaPoint RoundAll(int decimals)
        {
            Q = Math.Round(Q, decimals);
            H = Math.Round(H, decimals);
            E = Math.Round(E, decimals);
            P = Math.Round(P, decimals);
            NPSH = Math.Round(NPSH, decimals);
            return this;
        }
        /// <summary>
        /// Values below small keep three decimals instead of decimals, so small readings are not
        /// flattened. With decimals 1 and small 2, Q 1.23456 becomes 1.235 while H 12.345 becomes
        /// 12.3. NPSH always uses decimals, so the -1 default stays -1. Changes this point in
        /// place.
        /// </summary>
        public GroupParaPoint RoundAll_Small(int decimals, double small = 2)
        {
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
        #region 方便程序处理的各种静态及实例方法
        public GroupParaPoint Clone()
        {
            // Every field is an int, a double or a string, so the memberwise copy shares no
            // mutable state with the original.
            return (GroupParaPoint)(MemberwiseClone());
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion
        #region 比较器
        /// <summary>
        /// Selects the field Comparer orders by. Any value outside the listed members falls through
        /// to the P branch.
        /// </summary>
        public enum eSortType
        {
            ID = 0,
            Q = 1,
            H = 2,
            E = 3,
            P = 4
        }
        public class Comparer : IComparer<GroupParaPoint>
        {
            private eSortType sortType;
            public Comparer(eSortType type = eSortType.Q)
            {
                sortType = type;
            }
            /// <summary>
            /// Sorts in ascending order of the chosen field. ID is compared exactly, while Q, H, E
            /// and P are treated as equal within 0.0001. For example, Q 10.00005 and 10.00009
            /// compare as 0, and List.Sort does not keep equal items in their original order.
            /// </summary>
            int IComparer<GroupParaPoint>.Compare(GroupParaPoint obj1, GroupParaPoint obj2)
            {
                if (sortType == eSortType.ID)
                {
                    if (obj1.ID == obj2.ID) { return 0; }
                    if (obj1.ID > obj2.ID) { return 1; } else { return -1; }
                }
                else if (sortType == eSortType.Q)
                {
                    if (Math.Abs(obj1.Q - obj2.Q) < 0.0001) { return 0; }
                    if (obj1.Q > obj2.Q) { return 1; } else { return -1; }
                }
                else if (sortType == eSortType.H)
                {
                    if (Math.Abs(obj1.H - obj2.H) < 0.0001) { return 0; }
                    if (obj1.H > obj2.H) { return 1; } else { return -1; }
                }
                else if (sortType == eSortType.E)
                {
                    if (Math.Abs(obj1.E - obj2.E) < 0.0001) { return 0; }
                    if (obj1.E > obj2.E) { return 1; } else { return -1; }

                }
                else
                {
                    if (Math.Abs(obj1.P - obj2.P) < 0.0001) { return 0; }
                    if (obj1.P > obj2.P) { return 1; } else { return -1; }
                }
            }
        }
        /// <summary>
        /// dis两对象之间的差别如果比dis小，视为相同，dis默认为0.001
        /// </summary>
        public class EqualComparer : IEqualityComparer<GroupParaPoint>
        {
            private double ignoreDis = 0.001;
            public EqualComparer() { ignoreDis = 0.001; }
            public EqualComparer(double dis) { ignoreDis = dis; }
            /// <summary>
            /// Only Q and H are compared; E, P, NPSH, ID and Para are ignored. Each difference must
            /// be strictly below ignoreDis to count as equal.
            /// </summary>
            public bool Equals(GroupParaPoint lhs, GroupParaPoint rhs)
            {
                if (Math.Abs(lhs.Q - rhs.Q) < ignoreDis && Math.Abs(lhs.H - rhs.H) < ignoreDis) { return true; }
                return false;
            }
            /// <summary>
            /// Every point hashes to 0, so Distinct or a dictionary using this comparer decides
            /// entirely through Equals. A constant hash is consistent with the tolerance test,
            /// because points within ignoreDis of each other must hash alike.
            /// </summary>
            public int GetHashCode(GroupParaPoint obj)
            {
                return 0;
            }
        }
        #endregion
    }
    public class GroupPointList : List<GroupPoint>, ICloneable
    {
        #region 构造相关
        public GroupPointList() { }
        /// <summary>
        /// Adds the Clone() of each input point rather than the point itself. Null or empty input
        /// gives an empty list.
        /// </summary>
        public GroupPointList(IEnumerable<GroupPoint> points)
        {
            if (points == null || points.Count() == 0)
            {
                return;
            }
            else
            {
                foreach (GroupPoint point in points)
                {
                    this.Add(point.Clone());
                }
            }
        }
        /// <summary>
        /// This overload is chosen over the IEnumerable one for List arguments and behaves the same
        /// way.
        /// </summary>
        public GroupPointList(List<GroupPoint> points)
        {
            if (points == null || points.Count() == 0)
            {
                return;
            }
            else
            {
                foreach (GroupPoint point in points)
                {
                    this.Add(point.Clone());
                }
            }
        }
        /// <summary>
        /// Clone uses this constructor, so a cloned list holds clones of each point.
        /// </summary>
        public GroupPointList(GroupPointList rhs)
        {
            foreach (GroupPoint point in rhs)
            {
                this.Add(point.Clone());
            }
        }
        /// <summary>
        /// Without "|", the whole string is one point record, parsed by GroupPoint.ToParameter and
        /// added only if the result is non-null. With "|", segment 0 is skipped because ToDsString
        /// writes the point count there. For "2|a|b", points are built from a and b with the
        /// GroupPoint string constructor.
        /// </summary>
        public GroupPointList(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return;
            }
            if (!strPara.Contains("|"))
            {
                GroupPoint point = GroupPoint.ToParameter(strPara);
                if (point != null)
                {
                    this.Add(point);
                }
                return;
            }
            string[] nameArr;
            nameArr = strPara.Split('|');
            int nCount = nameArr.Count();
            if (nCount < 1)
            {
                return;
            }
            for (int i = 1; i < nCount; i++)
            {
                Add(new GroupPoint(nameArr[i]));
            }
        }
        #endregion
        /// <summary>
        /// 用于订阅事件更新que曲线时更新采用这个方法，防止影子曲线被更改时正常的曲线曲线也会做对应的修改（如果指向的是同一对象就会出现这种情况）
        /// </summary>
        /// <param name="points"></param>
        public void ResetCurve(List<GroupPoint> points)
        {
            // points must not be null, and every item is added as its Clone().
            this.Clear();
            foreach (GroupPoint point in points)
            {
                this.Add(point.Clone());
            }
        }
        #region ICloneable 成员
        object ICloneable.Clone() { return Clone(); }
        public GroupPointList Clone() { return new GroupPointList(this); }
        #endregion
        /// <summary>
        /// 返回指定Q对应的下标，如没有对应的点则返回-1
        /// </summary>
        /// <param name="Q"></param>
        public int IndexOfQ(double Q)
        {
            // Returns the first index whose Q is within 0.0001 of the argument, so among points
            // with duplicate Q values only the first can be found.
            int nIndex = 0;
            foreach (GroupPoint point in this)
            {
                if (Math.Abs(point.Q - Q) < 0.0001)
                {
                    return nIndex;
                }
                nIndex++;
            }
            return -1;
        }
        /// <summary>
        /// 上移或下移一个点
        /// </summary>
        /// <param name="index">下标</param>
        /// <param name="relativePos">相对位移 -1上移一个，1下移一个，-2上移二个等</param>
        /// <returns>移动后的下标，如果下标无效返回-1</returns>
        public int Move(int index, int relativePos)
        {
            // Removing the point shifts later items down, and the target is then clamped to the
            // range 0 to Count of the shortened list. With five points, Move(1, 10) clamps 11 to 4
            // and appends the point, returning 4. Move(3, -5) clamps -2 to 0 and returns 0.
            if (index < 0 || index >= this.Count)
            {
                return -1;
            }
            GroupPoint point = this[index];
            RemoveAt(index);
            index += relativePos;
            if (index < 0)
            {
                index = 0;
            }
            if (index > this.Count)
            {
                index = this.Count;
            }
            Insert(index, point);
            return index;
        }
        #region 序列化
        public string ToDsString()
        {
            return ToDsString(this);
        }
        /// <summary>
        /// Starts with the list Count, which the string constructor skips, then appends "|" and the
        /// record of each non-null point. For two points the text is "2|record1|record2". Null or
        /// empty input gives an empty string.
        /// </summary>
        public static string ToDsString(GroupPointList points)
        {
            if (points == null || points.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(points.Count);
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i] != null)
                {
                    sb.Append("|");
                    sb.Append(points[i].ToDsString());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns null for empty input, where the constructor would give an empty list.
        /// </summary>
        public static GroupPointList ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return null;
            }
            return new GroupPointList(strPara);
        }
        #endregion
    }
}
