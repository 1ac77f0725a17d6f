/*
 * Scales axis values by a constant factor and back, snapping results above 8 to the nearest whole
 * number when they lie within 0.02 of it.
 */
using System;
namespace Elnotra.Model
{
    /// <summary>
    /// 系数转换器
    /// </summary>
    public class CoefficientAxis:IAxisCalcer
    {
        private double _coeff = 1;

        /// <summary>
        /// A zero factor is ignored and the default of 1 is kept.
        /// </summary>
        public CoefficientAxis(double coeff)
        {
            if (coeff == 0) return;
            _coeff = coeff;
        }

        public void SetCoeff(double ceoff)
        {
            _coeff = ceoff;
        }

        public double GetCoeff()
        {
            return _coeff;
        }

        /// <summary>
        /// A factor of 1 returns v untouched. Example: with factor 3, v 3.333 gives 9.999, which
        /// exceeds 8 and lies 0.001 from 10, so 10 is returned. Results of 8 or less are never
        /// snapped.
        /// </summary>
        public double Calc(double v)
        {
            if (_coeff == 1)
                return v;
            var re = v * _coeff;
            if (re > 8)
            {
                double round = Math.Round(re);
                if (Math.Abs(round - re) < 0.02)
                    re = round;
            }
            return re;
        }

        public double RevCalc(double v)
        {
            if (_coeff == 1)
                return v;
            var re = v / _coeff;
            if (re>8)
            {
                double round = Math.Round(re);
                if (Math.Abs(round - re) < 0.02)
                    re = round;
            }
            return re;
        }
    }
}
