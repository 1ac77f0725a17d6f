using System;

namespace Elnotra.Model
{
    /// <summary>
    /// 对数基本转换器
    /// </summary>    
    public class Log10Axis : IAxisCalcer
    {
        /// <summary>
        /// 以10为底的对数基本转换
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double Calc(double v)
        {
            // Zero gives negative infinity and negative input gives NaN; RevCalc undoes this, e.g.
            // 2 becomes 100 and back.
            return Math.Log10(v);
        }

        /// <summary>
        /// 以10为底的对数反向转换
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double RevCalc(double v)
        {
            return Math.Pow(10, v);
        }        
    }
}
