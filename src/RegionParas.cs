/*
 * Holds a minimum and a maximum region size, both settable and serializable; nothing here checks
 * that the minimum lies below the maximum.
 */
using System;
using System.Runtime.Serialization;
namespace Elnotra.Model
{
    /// <summary>
    /// 区域参数
    /// </summary>
    [Serializable]
    public class RegionParas
    {
        #region "字段"
        private Double _regionMin;
        /// <summary>
        /// 区域大小限制
        /// </summary>
        [DataMember]
        public Double RegionMin
        {
            get { return _regionMin; }
            set { _regionMin = value; }
        }
        /// <summary>
        /// Starts at -1 while RegionMin starts at 0, so a default instance has a maximum below its
        /// minimum.
        /// </summary>
        private Double _regionMax = -1;
        /// <summary>
        /// 区域大小限制
        /// </summary>
         [DataMember]
        public Double RegionMax
        {
            get { return _regionMax; }
            set { _regionMax = value; }
        }
        #endregion
        #region "构造函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        public RegionParas()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public RegionParas(double min,double max)
        {
            // Values are stored as given, even when min exceeds max.
            _regionMin =min;
            _regionMax =max;
        }
        #endregion
       
    }



}
