using System;

namespace Elnotra.Model
{
    /// <summary>
    /// 特征点列表(访问属性)接口
    /// </summary>
    public interface IFeatPointExList : ICloneable
    {
        /// <summary>
        /// 索引访问特征点
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        FeatPointEx this[int index] { get; }
        /// <summary>
        /// 个数
        /// </summary>
        int Count { get; }
    }
    /// <summary>
    /// 特征点列表(编辑属性)接口
    /// </summary>
    public interface IFeatPointExListEdit : IFeatPointExList, ICloneable
    {
        /// <summary>
        /// 索引访问特征点
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        new FeatPointEx this[int index] { get; set; }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="point">特征点</param>
        void Add(FeatPointEx point);
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="x">坐标</param>
        /// <param name="y">坐标</param>
        void Add(double x, double y);
        /// <summary>
        /// 删除指定索引特征点
        /// </summary>
        /// <param name="index">索引</param>
        void RemoveAt(int index);
        /// <summary>
        /// 清除
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// 轴向计算器接口
    /// </summary>
    public interface IAxisCalcer
    {
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        double Calc(double v);
        /// <summary>
        /// 反计算
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        double RevCalc(double v);
    }

    /// <summary>
    /// json字符串接口
    /// </summary>
    public interface IJsonString
    {
        /// <summary>
        /// 转成字符串
        /// </summary>
        /// <returns></returns>
        string ToJsonString();
        /// <summary>
        /// 从字符串中加载
        /// </summary>
        /// <param name="jsonString"></param>
        void FromJsonString(string jsonString);
    }
}
