namespace Elnotra.Model
{
    /// <summary>
    /// Identity converter: Calc and RevCalc both return the input unchanged, for a plain linear
    /// axis.
    /// </summary>
    public class ConstantAxis :IAxisCalcer
    {
        /// <summary>
        /// 直接返回，不转换
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double Calc(double v)
        {
            return v;
        }

        /// <summary>
        /// 反向转换，直接返回
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double RevCalc(double v)
        {
            return v;
        }
    }
}
