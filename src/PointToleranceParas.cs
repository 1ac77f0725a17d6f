/*
 * Holds tolerance ratios for judging a test point against a reference point: min and max ratios
 * for Q, H and P, a minimum efficiency value, and a grade number. An object comes from a fixed
 * per-grade preset in ResetGrade, from comma text in the string constructor, or from copying, and
 * ToDsString writes eight fields that the eight-field parse reads back. Every ratio setter divides
 * values above 90 by 100, so both percentages and plain ratios are accepted. The 企业标准1 grade reads
 * its values from PointToleranceParasHepler.CorpToleranceParas1 when that is set.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using Elnotra.Common;

namespace Elnotra.Model
{
    /// <summary>
    /// 测试点与参照点的容差参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class PointToleranceParas
    {
        /// <summary>
        /// 容差等级
        /// </summary>
        [DataMember]
        public int ToleranceGrade
        {
            // Stored as an int, so a value outside eToleranceGrade, such as one parsed from text,
            // can still be held.
            get { return _toleranceGrade; }
            set { _toleranceGrade = value;}
        }
        /// <summary>
        /// Starts at 1, the same grade that the four-field text form assigns.
        /// </summary>
        private int _toleranceGrade = 1;

        /// <summary>
        /// 最小流量比例
        /// </summary>
        [DataMember]
        public double TolRatioMinQ
        {
            get { return _tolMinX; }
            set 
            { 
                _tolMinX = value;
                // Values above 90 are taken as percent: 95.5 is stored as 0.955 and 104 as 1.04,
                // while 90 itself and anything smaller are stored unchanged.
                if (_tolMinX > 90)
                {
                    _tolMinX /= 100.0;
                }
            }
        }

        /// <summary>
        /// 最大流量比例
        /// </summary>
        [DataMember]
        public double TolRatioMaxQ
        {
            get { return _tolMaxX; }
            set 
            { 
                _tolMaxX = value;
                // Same percent rule for the upper flow ratio: 108 becomes 1.08.
                if (_tolMaxX > 90)
                {
                    _tolMaxX /= 100.0;
                }
            }
        }

        /// <summary>
        /// 最小扬程比例
        /// </summary>
        [DataMember]
        public double TolRatioMinH
        {
            get { return _tolMinY; }
            set 
            { 
                // Percent rule for the lower head ratio: 95 becomes 0.95.
                _tolMinY = value;
                if (_tolMinY > 90)
                {
                    _tolMinY /= 100.0;
                }
            }
        }

        /// <summary>
        /// 最大扬程比例
        /// </summary>
        [DataMember]
        public double TolRatioMaxH
        {
            get 
            { return _tolMaxY; }
            set 
            { 
                // Percent rule for the upper head ratio: 110 becomes 1.1.
                _tolMaxY = value;
                if (_tolMaxY > 90)
                {
                    _tolMaxY /= 100.0;
                }
            }
        }

        /// <summary>
        /// 最小功率比例
        /// </summary>
        [DataMember]
        public double TolRatioMinP
        {
            get { return _tolMinP; }
            set
            {
                // Percent rule for the lower power ratio; the presets all pass 1, which is kept.
                _tolMinP = value;
                if (_tolMinP > 90)
                {
                    _tolMinP /= 100.0;
                }
            }
        }


        /// <summary>
        /// 最大功率比例
        /// </summary>
        [DataMember]
        public double TolRatioMaxP
        {
            get { return _tolMaxP; }
            set
            {
                // Percent rule for the upper power ratio: 116 becomes 1.16.
                _tolMaxP = value;
                if (_tolMaxP > 90)
                {
                    _tolMaxP /= 100.0;
                }
            }
        }


        /// <summary>
        /// 容差最小能效：按测试点还是参照曲线判断。
        /// </summary>
        [DataMember]
        public double TolRatioMinE
        {
            get { return _tolMinE; }
            set 
            {
                // The percent rule applies here too, so an efficiency of 5 stays 5 while 95
                // becomes 0.95; preset values such as 0.05 are already fractions.
                _tolMinE = value;
                if (_tolMinE > 90)
                {
                    _tolMinE /= 100.0;
                }
            }
        }



        /// <summary>
        /// Maximum ratios start at -1 and minimums at 0, so a default-constructed object fails
        /// IsReasonable in both modes until ratios are set.
        /// </summary>
        private double _tolMaxX = -1;
        private double _tolMaxY = -1;
        private double _tolMinX;
        private double _tolMinY;
        private double _tolMaxP = -1;
        private double _tolMinP;

        private double _tolMinE;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PointToleranceParas()
        {
        }


        /// <summary>
        /// 按文本构造
        /// </summary>
        /// <param name="strPara">指定分割符,分割seg/grade/MinX/Maxx/MinY/Maxy</param>
        public PointToleranceParas(string strPara)
        {
            // Null or empty text, or fewer than four fields, leaves the defaults, including grade
            // 1.
            if (string.IsNullOrEmpty(strPara))
            {
                return ;
            }
            string[] strRes = strPara.Split(new char[] { ',' });
            // The field count decides the layout: counts of 4 and 8 are parsed, and counts of 5 to
            // 7 or 9 and more fall to the last branch.
            if (strRes.Count() < 4)
            {
                return ;
            }
            else if (strRes.Count() == 4)
            {
                // Four fields carry only the Q and H ratios, and P and E keep their defaults (max
                // -1, min 0). Example: "95,105,97,103" gives MinQ 0.95, MaxQ 1.05, MinH 0.97 and
                // MaxH 1.03.
                ToleranceGrade = 1;
                TolRatioMinQ = Convert.ToDouble(strRes[0], CultureInfo.InvariantCulture);
                TolRatioMaxQ = Convert.ToDouble(strRes[1], CultureInfo.InvariantCulture);
                TolRatioMinH = Convert.ToDouble(strRes[2], CultureInfo.InvariantCulture);
                TolRatioMaxH = Convert.ToDouble(strRes[3], CultureInfo.InvariantCulture);
                return;
            }
            else if (strRes.Count() == 8)
            {
                // Eight fields follow the ToDsString order: grade, MinQ, MaxQ, MinH, MaxH, MinP,
                // MaxP, MinE. The grade is parsed with the current culture, and a non-numeric
                // field throws a FormatException.
                ToleranceGrade = Convert.ToInt32(strRes[0]);
                TolRatioMinQ = Convert.ToDouble(strRes[1], CultureInfo.InvariantCulture);
                TolRatioMaxQ = Convert.ToDouble(strRes[2], CultureInfo.InvariantCulture);
                TolRatioMinH = Convert.ToDouble(strRes[3], CultureInfo.InvariantCulture);
                TolRatioMaxH = Convert.ToDouble(strRes[4], CultureInfo.InvariantCulture);
                TolRatioMinP = Convert.ToDouble(strRes[5], CultureInfo.InvariantCulture);
                TolRatioMaxP = Convert.ToDouble(strRes[6], CultureInfo.InvariantCulture);
                TolRatioMinE = Convert.ToDouble(strRes[7], CultureInfo.InvariantCulture);
                return;
            }
            else
            {
                // Any other field count sets grade Unknow. PointToleranceConver.ToParameter checks
                // for this and returns null.
                ToleranceGrade = (int)eToleranceGrade.Unknow;
            }
        }


        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="rhs">待复制对象</param>
        public PointToleranceParas(PointToleranceParas rhs)
        {
            // Copying passes through the setters, so values at or below 90 come across unchanged.
            TolRatioMinQ = rhs.TolRatioMinQ;
            TolRatioMaxQ = rhs.TolRatioMaxQ;
            TolRatioMinH = rhs.TolRatioMinH;
            TolRatioMaxH = rhs.TolRatioMaxH;

            TolRatioMinP = rhs.TolRatioMinP;
            TolRatioMaxP = rhs.TolRatioMaxP;
            TolRatioMinE = rhs.TolRatioMinE;

            ToleranceGrade = rhs.ToleranceGrade;
        }

        /// <summary>
        /// 按照容差等级构造对象
        /// </summary>
        public PointToleranceParas(eToleranceGrade grade)
        {
            // Starts from the field defaults, so a grade whose branch skips P or MinE leaves those
            // at max -1 and min 0.
            ResetGrade(grade);
        }

        /// <summary>
        /// 根据容差参置参数
        /// </summary>
        /// <param name="grade">容差等级</param>
        public void ResetGrade(eToleranceGrade grade)
        {
            // Each grade sets only the ratios it lists. Fields a branch does not touch, such as P
            // in GB3216_2005_1 and GB3216_2005_2 or MinE in the final else, keep their earlier values
            // when this is called on an existing object.
            ToleranceGrade = (int)grade;
            // Values are ratios to the reference: for GB3216_2005_1, flow lies between 95.5% and
            // 104.5% and head between 97% and 103%.
            if (grade == eToleranceGrade.GB3216_2005_1)
            {
                TolRatioMinQ = 0.955;
                TolRatioMaxQ = 1.045;
                TolRatioMinH = 0.97;
                TolRatioMaxH = 1.03;                
                TolRatioMinE = 0.03;    
            }
            else if (grade == eToleranceGrade.GB3216_2005_2)
            {
                // GB3216_2005_2 widens GB3216_2005_1: flow 92% to 108%, head 95% to 105%,
                // efficiency value 0.05.
                TolRatioMinQ = 0.92;
                TolRatioMaxQ = 1.08;
                TolRatioMinH = 0.95;
                TolRatioMaxH = 1.05;
                TolRatioMinE = 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1U)
            {
                // Branches whose grade ends in U set the Q and H minimums to 1, putting the whole
                // band at or above the reference, while the E and B branches put it on both sides.
                TolRatioMinQ = 1;
                TolRatioMaxQ = 1.1;
                TolRatioMinH = 1;
                TolRatioMaxH = 1.06;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.1;
                TolRatioMinE = 0;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1E)
            {
                TolRatioMinQ = 0.95;
                TolRatioMaxQ = 1.05;
                TolRatioMinH = 0.97;
                TolRatioMaxH = 1.03;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.04;
                TolRatioMinE = 0;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1B)
            {
                // GB3216_2016_1B matches GB3216_2016_1E except that TolRatioMinE is 0.03 instead
                // of 0.
                TolRatioMinQ = 0.95;
                TolRatioMaxQ = 1.05;
                TolRatioMinH = 0.97;
                TolRatioMaxH = 1.03;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.04;
                TolRatioMinE = 0.03;
            }
            else if (grade == eToleranceGrade.GB3216_2016_2B)
            {
                TolRatioMinQ = 0.92;
                TolRatioMaxQ = 1.08;
                TolRatioMinH = 0.95;
                TolRatioMaxH = 1.05;	
                TolRatioMinP = 1;
                TolRatioMaxP  = 1.08;
                TolRatioMinE = 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_2U)
            {
                // 2U widens 1U: flow up to 116%, head up to 110%, power up to 116%.
                TolRatioMinQ = 1;
                TolRatioMaxQ = 1.16;
                TolRatioMinH = 1;
                TolRatioMaxH = 1.1;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.16;
                TolRatioMinE = 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_3B)
            {
                // The 3B grades give the widest two-sided flow and head bands here: flow 91% to
                // 109%, head 93% to 107%.
                TolRatioMinQ = 0.91;
                TolRatioMaxQ = 1.09;
                TolRatioMinH = 0.93;
                TolRatioMaxH = 1.07;		
                TolRatioMinP = 1;
                TolRatioMaxP = 1.09;
                TolRatioMinE = 0.07;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1U)
            {
                // Each ISO9906_2012 branch sets exactly the same values as the GB3216_2016 branch
                // with the same suffix.
                TolRatioMinQ = 1;
                TolRatioMaxQ = 1.1;
                TolRatioMinH = 1;
                TolRatioMaxH = 1.06;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.1;
                TolRatioMinE = 0;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1E)
            {
                TolRatioMinQ = 0.95;
                TolRatioMaxQ = 1.05;
                TolRatioMinH = 0.97;
                TolRatioMaxH = 1.03;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.04;
                TolRatioMinE = 0;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1B)
            {
                TolRatioMinQ = 0.95;
                TolRatioMaxQ = 1.05;
                TolRatioMinH = 0.97;
                TolRatioMaxH = 1.03;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.04;
                TolRatioMinE = 0.03;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_2B)
            {
                TolRatioMinQ = 0.92;
                TolRatioMaxQ = 1.08;
                TolRatioMinH = 0.95;
                TolRatioMaxH = 1.05;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.08;
                TolRatioMinE = 0.05;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_2U)
            {
                TolRatioMinQ = 1;
                TolRatioMaxQ = 1.16;
                TolRatioMinH = 1;
                TolRatioMaxH = 1.1;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.16;
                TolRatioMinE = 0.05;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_3B)
            {
                TolRatioMinQ = 0.91;
                TolRatioMaxQ = 1.09;
                TolRatioMinH = 0.93;
                TolRatioMaxH = 1.07;
                TolRatioMinP = 1;
                TolRatioMaxP = 1.09;
                TolRatioMinE = 0.07;
            }
            else if (grade == eToleranceGrade.API685_2020)
            {
                // The Q and P bands collapse to exactly 1, so IsReasonable(false) rejects this
                // preset while IsReasonable(true) accepts it.
                TolRatioMinQ = 1;
                TolRatioMaxQ = 1;
                TolRatioMinH = 1;
                TolRatioMaxH = 1.04; 
                TolRatioMinP = 1;
                TolRatioMaxP = 1;
                TolRatioMinE = 0;
            }
            else if (grade == eToleranceGrade.企业标准1)
            {
                // The shared CorpToleranceParas1 object is used when set; otherwise a built-in
                // band applies. Its values are copied one by one, so later changes to that object
                // do not reach this one.
                if (PointToleranceParasHepler.CorpToleranceParas1 == null)
                {
                    // This fallback differs from GB3216_2016_2U only in MinQ 0.92, MaxQ 1.08 and
                    // MinH 0.99.
                    TolRatioMinQ = 0.92;
                    TolRatioMaxQ = 1.08;
                    TolRatioMinH = 0.99;
                    TolRatioMaxH = 1.10;
                    TolRatioMinP = 1;
                    TolRatioMaxP = 1.16;
                    TolRatioMinE = 0.05;
                }
                else
                {
                    TolRatioMinQ = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMinQ;
                    TolRatioMaxQ = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMaxQ;
                    TolRatioMinH = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMinH;
                    TolRatioMaxH = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMaxH;
                    TolRatioMinP = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMinP;
                    TolRatioMaxP = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMaxP;
                    TolRatioMinE = PointToleranceParasHepler.CorpToleranceParas1.TolRatioMinE;
                }
            }
            else
            {
                // Any other grade, including one not listed here, gets only the Q and H ratios;
                // the grade number is still stored as given.
                TolRatioMinQ = 0.92;
                TolRatioMaxQ = 1.08;
                TolRatioMinH = 0.95;
                TolRatioMaxH = 1.05;
            }

            
        }


        /// <summary>
        /// 根据容差等级查询相应的容差能效
        /// </summary>
        public static double GetTolerance4Eta(eToleranceGrade grade)
        {
            // For every grade with its own branch, this returns the same value that ResetGrade
            // writes to TolRatioMinE, including the 企业标准1 lookup. Grades without a branch get
            // 0.07, a value that ResetGrade's final branch does not write.
            if (grade == eToleranceGrade.GB3216_2005_1)
            {
                return 0.03;
            }
            else if (grade == eToleranceGrade.GB3216_2005_2)
            {
                return 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1U)
            {
                return 0;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1E)
            {
                return 0;
            }
            else if (grade == eToleranceGrade.GB3216_2016_1B)
            {
                return 0.03;
            }
            else if (grade == eToleranceGrade.GB3216_2016_2B)
            {
                return 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_2U)
            {
                return 0.05;
            }
            else if (grade == eToleranceGrade.GB3216_2016_3B)
            {
                return 0.07;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1U)
            {
                return 0;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1E)
            {
                return 0;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_1B)
            {
                return 0.03;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_2B)
            {
                return 0.05;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_2U)
            {
                return 0.05;
            }
            else if (grade == eToleranceGrade.ISO9906_2012_3B)
            {
                return 0.07;
            }
            else if (grade == eToleranceGrade.API685_2020)
            {
                return 0;
            }
            else if (grade == eToleranceGrade.企业标准1)
            {
                // Uses the TolRatioMinE of CorpToleranceParas1 when it is set, else 0.05, as
                // ResetGrade's fallback does.
                return PointToleranceParasHepler.CorpToleranceParas1 == null ? 0.05 : PointToleranceParasHepler.CorpToleranceParas1.TolRatioMinE;
            }
            return 0.07;
        }


        /// <summary>
        /// 判断容差限值是否合理
        /// </summary>
        /// <param name="isEqualAble">是否可以相等，true判断是否小于0,false判断是否小于或等于0</param>
        /// <returns>容差是否合理，true为合理，false为不合理</returns>
        public bool IsReasonable(bool isEqualAble)
        {
            // Only the Q and H bands are checked; P and E are not. Example: MinQ 1 with MaxQ 1
            // passes when isEqualAble is true and fails when it is false.
            if (isEqualAble)
            {
                if (this.TolRatioMaxQ < this.TolRatioMinQ)
                {
                    return false;
                }
                if (this.TolRatioMaxH < this.TolRatioMinH)
                {
                    return false;
                }
                return true;
            }
            else
            {
                // Strict mode also rejects a zero-width band where max equals min.
                if (this.TolRatioMaxQ <= this.TolRatioMinQ)
                {
                    return false;
                }
                if (this.TolRatioMaxH <= this.TolRatioMinH)
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// 容差参数转成文本
        /// </summary>
        /// <param name="point">容差参数对象</param>
        public static string ToDsString(PointToleranceParas point)
        {
            // Null in gives null out, so callers can serialize an absent tolerance without a
            // check.
            if (point == null)
            {
                return null;
            }
            return point.ToDsString();
        }

        /// <summary>
        /// 转成文本
        /// </summary>
        public string ToDsString()
        {
            // Always eight fields, in the order the eight-field constructor branch reads and in
            // invariant culture, so the text round-trips; a default object writes
            // "1,0,-1,0,-1,0,-1,0".
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}", this._toleranceGrade,
                TolRatioMinQ, TolRatioMaxQ, TolRatioMinH, TolRatioMaxH, this.TolRatioMinP, this.TolRatioMaxP, this.TolRatioMinE);
        }
    }
}
