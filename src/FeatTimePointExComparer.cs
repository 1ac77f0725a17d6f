/*
 * Orders FeatTimePointEx items by one chosen member (ID, Time, X or Y) for sorts such as
 * List.Sort. ID and Time compare exactly, while X and Y treat values within 0.0001 as equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elnotra.Model
{ 
    public class FeatTimePointExComparer : IComparer<FeatTimePointEx>
    {
        private eSortType sortType;

        /// <summary>
        /// Leaves sortType at its default, eSortType.ID (value 0), so this comparer sorts by ID.
        /// </summary>
        public FeatTimePointExComparer()
        {
            
        }

        public FeatTimePointExComparer(eSortType type)
        {
            sortType = type;
        }

        /// <summary>
        /// The interface is implemented explicitly, so Compare is reachable only through an
        /// IComparer&lt;FeatTimePointEx&gt; reference.
        /// </summary>
        int IComparer<FeatTimePointEx>.Compare(FeatTimePointEx obj1, FeatTimePointEx obj2)
        {
            if (sortType == eSortType.ID)
            {
                if (obj1.ID == obj2.ID)
                {
                    return 0;
                }
                else if (obj1.ID > obj2.ID)
                {
                    return 1;
                }
                return -1;
            }
            else if (sortType == eSortType.Time)
            {
                if (obj1.Time == obj2.Time)
                {
                    return 0;
                }
                else if (obj1.Time > obj2.Time)
                {
                    return 1;
                }
                return -1;
            }            
            else if (sortType == eSortType.X)
            {
                // Example: X values 1.00005 and 1.0 differ by 0.00005 and compare as equal.
                if (Math.Abs(obj1.X - obj2.X) < 0.0001)
                {
                    return 0;
                }
                else if (obj1.X > obj2.X)
                {
                    return 1;
                }
                return -1;
            }
            else
            {
                // Reached for Y and for any other enum value.
                if (Math.Abs(obj1.Y - obj2.Y) < 0.0001)
                {
                    return 0;
                }
                else if (obj1.Y > obj2.Y)
                {
                    return 1;
                }
                return -1;
            }
        }

        public enum eSortType
        {
            ID = 0,
            Time = 1,
            X = 2,
            Y = 3
        }
    }
}
