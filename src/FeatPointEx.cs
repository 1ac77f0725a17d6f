/*
 * Declares FeatPointEx, a FeatPoint subclass that adds only constructors passing X and Y through.
 */
using System;

namespace Elnotra.Model
{
    /// <summary>
    /// 扩展特征点，供 IFeatPointExList 的实现使用
    /// </summary>
    [Serializable]
    public class FeatPointEx : FeatPoint
    {
        public FeatPointEx() { }

        public FeatPointEx(double x, double y)
            : base(x, y)
        {
        }
    }
}
