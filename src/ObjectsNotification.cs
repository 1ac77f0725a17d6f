/*
 * Defines EventArgs types that carry small payloads to event handlers: a message with a color, a
 * string dictionary, a FeatPoint, a flag or a long ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Elnotra.Model
{
	public class OperateInfoExColorEventArgs:EventArgs
	{
        public string Info;
        /// <summary>
        /// Starts as Color.Empty, but the constructor always overwrites it with the color passed
        /// in.
        /// </summary>
        public Color Color = Color.Empty;
		public OperateInfoExColorEventArgs(string str, Color color)
		{
			this.Info = str;
            this.Color = color;
		}
	}

    public class StringDictEventArgs : EventArgs
    {
        private Dictionary<string, string> _textDict;
        /// <summary>
        /// Keeps the dictionary reference itself, so GetDictionary hands handlers the caller's
        /// instance and any changes they make are visible to the caller.
        /// </summary>
        public StringDictEventArgs(Dictionary<string, string> dict)
        {
            _textDict = dict;
        }

        public Dictionary<string, string> GetDictionary()
        {
            return _textDict;
        }
    }

    public class FeatPointEventArgs : EventArgs
    {
        /// <summary>
        /// 坐标点
        /// </summary>
        public FeatPoint FeatPoint { get; set; }

        public FeatPointEventArgs(FeatPoint point)
        {
            this.FeatPoint = point;
        }
    }


    public class BoolEventArgs :EventArgs
    {
        private bool flag;
        public BoolEventArgs(bool tag)
        {
            flag = tag;
        }

        public bool GetFlag()
        {
            return flag;
        }

    }

    public class LongEventArgs :EventArgs
    {
        private long _id;

        /// <summary>
        /// Read-only, so the ID stays as the constructor set it.
        /// </summary>
        public long ID
        {
            get { return _id; }
        }

        public LongEventArgs(long id)
        {
            _id = id;
        }
    }
}
