/*
 * Generates permutations and combinations of an array's elements. GetCombination picks n elements
 * by recursively filling an index array from the highest slot down, GetPermutation swaps elements
 * in place and copies each finished arrangement, and GetPermutation(t, n) chains the two to give
 * every ordered selection of n elements. Out-of-range arguments return null.
 */
using System;
using System.Collections.Generic;

namespace Elnotra.Model
{
    /// <summary>
    /// 排列与组合算法
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PermutationAndCombination<T>
    {
        #region "公开接口"
        /// <summary>
        /// 交换位置
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public static void Swap(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }
        /// <summary>
        /// 得到列表Permutation从startIndex到endIndex
        /// </summary>
        /// <param name="t"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static List<T[]> GetPermutation(T[] t, int startIndex, int endIndex)
        {
            // Only positions startIndex..endIndex move and the rest stay fixed, yet each result is
            // a full copy of t. An empty array passes this check and yields an empty list.
            if (startIndex < 0 || endIndex > t.Length - 1)
            {
                return null;
            }
            List<T[]> list = new List<T[]>();
            GetPermutation(ref list, t, startIndex, endIndex);
            return list;

        }
        /// <summary>
        /// 得到列表Permutation
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static List<T[]> GetPermutation(T[] t)
        {
            return GetPermutation(t, 0, t.Length - 1);
        }

        /// <summary>
        /// 得到列表Permutation
        /// </summary>
        /// <param name="t"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static List<T[]> GetPermutation(T[] t, int n)
        {
            if (n > t.Length)
            {
                return null;
            }
            List<T[]> list = new List<T[]>();
            // Each combination is permuted separately, so [a,b,c] with n=2 yields bc, cb, ac, ca,
            // ab, ba: C(3,2)=3 combinations times 2! orders.
            List<T[]> li = GetCombination(t, n);
            for (int i = 0; i < li.Count; i++)
            {
                List<T[]> l = new List<T[]>();
                GetPermutation(ref l, li[i], 0, n - 1);
                list.AddRange(l);
            }
            return list;
        }

        /// <summary>
        /// 得到组合
        /// </summary>
        /// <param name="t"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static List<T[]> GetCombination(T[] t, int n)
        {
            if (t.Length < n)
            {
                return null;
            }
            // b holds the chosen indices; the private overload fills b[n-1] first with the highest
            // index, then recurses for lower slots.
            int[] b = new int[n];
            List<T[]> list = new List<T[]>();
            GetCombination(ref list, t, t.Length, n, b, n);
            return list;
        }
        #endregion
        #region "私有辅助"
        /// <summary>
        /// 生成组合
        /// </summary>
        /// <param name="list">返回列表</param>
        /// <param name="t"></param>
        /// <param name="n">一级循环</param>
        /// <param name="m">二级循环</param>
        /// <param name="b"></param>
        /// <param name="M"></param>
        private static void GetCombination(ref List<T[]> list, T[] t, int n, int m, int[] b, int M)
        {
            // Slot m-1 takes each index from n-1 down to m-1, leaving room for the m-1 lower
            // slots. Example: [a,b,c] with n=2 gives [b,c], [a,c], [a,b]; indices in b increase,
            // so elements keep their input order.
            for (int i = n; i >= m; i--)
            {
                b[m - 1] = i - 1;
                if (m > 1)
                {
                    GetCombination(ref list, t, i - 1, m - 1, b, M);
                }
                else
                {
                    if (list == null)
                    {
                        list = new List<T[]>();
                    }
                    // A new array per result, so later writes to b do not alter stored
                    // combinations.
                    T[] myt = new T[M];
                    for (int k = 0; k < b.Length; k++)
                    {
                        myt[k] = t[b[k]];
                    }
                    list.Add(myt);
                }
            }
        }
        /// <summary>
        /// 得到排列
        /// </summary>
        /// <param name="list"></param>
        /// <param name="t"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        private static void GetPermutation(ref List<T[]> list, T[] t, int startIndex, int endIndex)
        {
            if (startIndex == endIndex)
            {
                if (list == null)
                {
                    list = new List<T[]>();
                }
                T[] temp = new T[t.Length];
                // Copying is needed because t is swapped in place and keeps changing as the
                // recursion goes on.
                t.CopyTo(temp, 0);
                list.Add(temp);
                return;
            }

            for (int i = startIndex; i <= endIndex; i++)
            {
                // Swap, recurse on the rest, then swap back so t is restored for the next choice;
                // [a,b,c] gives abc, acb, bac, bca, cba, cab, and the caller's array ends as it
                // began.
                Swap(ref t[startIndex], ref t[i]);
                GetPermutation(ref list, t, startIndex + 1, endIndex);
                Swap(ref t[startIndex], ref t[i]);
            }
        }
        #endregion
    }
}
