/*
 * Converts values and points into chart coordinates by passing X through one IAxisCalcer and Y
 * through another, so each axis can scale differently.
 */
namespace Elnotra.Model
{
    public class AxisXyCalcer
    {
        private IAxisCalcer xCalc;
        private IAxisCalcer yCalc;

        /// <summary>
        /// Leaves both calcers null; SetCalcer must run before any conversion, or the calls throw
        /// NullReferenceException.
        /// </summary>
        public AxisXyCalcer() { }

        public AxisXyCalcer(IAxisCalcer AxisCalcerX, IAxisCalcer AxisCalcerY)
        {
            SetCalcer(AxisCalcerX, AxisCalcerY);
        }

        public void SetCalcer(IAxisCalcer AxisCalcerX, IAxisCalcer AxisCalcerY)
        {
            this.xCalc = AxisCalcerX;
            this.yCalc = AxisCalcerY;
        }

        /// <summary>
        /// X轴直角坐标转换
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double ToChartX(double v)
        {
            return this.xCalc.Calc(v);
        }

        /// <summary>
        /// Y轴直角坐标转换
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double ToChartY(double v)
        {
            return this.yCalc.Calc(v);
        }

        /// <summary>
        /// Applies the X calcer to pt.X and the Y calcer to pt.Y and returns a new point, without
        /// setting anything on pt.
        /// </summary>
        public FeatPoint ToChart(FeatPoint pt)
        {
            return new FeatPoint(xCalc.Calc(pt.X), yCalc.Calc(pt.Y));
        }
    }
}
