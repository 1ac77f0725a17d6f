/*
 * Holds thirty-two decimal values in one list, at indices 0 through 31, and gives each index its
 * own named property. The constructor fills the list with zeros. Each property reads or writes its
 * slot directly, so a value set through a property shows up in the list, and the reverse.
 */
namespace Elnotra.Model
{
    using System;
    using System.Collections.Generic;

    public class MonthDayDecimalData
    {
        /// <summary>
        /// Backing store shared by every DayData property: DayDataN reads and writes _allList[N].
        /// The list is public, so removing items makes the higher-numbered properties throw
        /// ArgumentOutOfRangeException, and items added past index 31 have no property.
        /// </summary>
        public List<Decimal> _allList = new List<Decimal>();

        public MonthDayDecimalData()
        {
            // The bound is inclusive, so the loop runs 32 times (i = 0 to 31), matching DayData0
            // through DayData31.
            for (int i = 0; i <= 31; i++)
            {
                // Every slot starts at decimal zero, so a slot that was never set reads as 0.
                _allList.Add(new Decimal(0));
            }
        }

        /// <summary>
        /// Each property is a plain alias of its index with no checks, so DayData0 = 5.5m is the
        /// same as _allList[0] = 5.5m.
        /// </summary>
        public Decimal DayData0 { get { return _allList[0]; } set { _allList[0] = value; } }
        public Decimal DayData1 { get { return _allList[1]; } set { _allList[1] = value; } }
        public Decimal DayData2 { get { return _allList[2]; } set { _allList[2] = value; } }
        public Decimal DayData3 { get { return _allList[3]; } set { _allList[3] = value; } }
        public Decimal DayData4 { get { return _allList[4]; } set { _allList[4] = value; } }
        public Decimal DayData5 { get { return _allList[5]; } set { _allList[5] = value; } }
        public Decimal DayData6 { get { return _allList[6]; } set { _allList[6] = value; } }
        public Decimal DayData7 { get { return _allList[7]; } set { _allList[7] = value; } }
        public Decimal DayData8 { get { return _allList[8]; } set { _allList[8] = value; } }
        public Decimal DayData9 { get { return _allList[9]; } set { _allList[9] = value; } }
        public Decimal DayData10 { get { return _allList[10]; } set { _allList[10] = value; } }
        public Decimal DayData11 { get { return _allList[11]; } set { _allList[11] = value; } }
        public Decimal DayData12 { get { return _allList[12]; } set { _allList[12] = value; } }
        public Decimal DayData13 { get { return _allList[13]; } set { _allList[13] = value; } }
        public Decimal DayData14 { get { return _allList[14]; } set { _allList[14] = value; } }
        public Decimal DayData15 { get { return _allList[15]; } set { _allList[15] = value; } }
        public Decimal DayData16 { get { return _allList[16]; } set { _allList[16] = value; } }
        public Decimal DayData17 { get { return _allList[17]; } set { _allList[17] = value; } }
        public Decimal DayData18 { get { return _allList[18]; } set { _allList[18] = value; } }
        public Decimal DayData19 { get { return _allList[19]; } set { _allList[19] = value; } }
        public Decimal DayData20 { get { return _allList[20]; } set { _allList[20] = value; } }
        public Decimal DayData21 { get { return _allList[21]; } set { _allList[21] = value; } }
        public Decimal DayData22 { get { return _allList[22]; } set { _allList[22] = value; } }
        public Decimal DayData23 { get { return _allList[23]; } set { _allList[23] = value; } }
        public Decimal DayData24 { get { return _allList[24]; } set { _allList[24] = value; } }
        public Decimal DayData25 { get { return _allList[25]; } set { _allList[25] = value; } }
        public Decimal DayData26 { get { return _allList[26]; } set { _allList[26] = value; } }
        public Decimal DayData27 { get { return _allList[27]; } set { _allList[27] = value; } }
        public Decimal DayData28 { get { return _allList[28]; } set { _allList[28] = value; } }
        public Decimal DayData29 { get { return _allList[29]; } set { _allList[29] = value; } }
        public Decimal DayData30 { get { return _allList[30]; } set { _allList[30] = value; } }
        /// <summary>
        /// Index 31 is the highest one the constructor creates.
        /// </summary>
        public Decimal DayData31 { get { return _allList[31]; } set { _allList[31] = value; } }
    }
}
