/*
 * Gives the width and height of the A0 to A4 frames for an eDrawingFrame value, matching the ISO
 * 216 A-series paper sizes in millimetres.
 */
namespace Elnotra.Model
{
    public class DrawingFrame
    {
	  	 /// <summary>
	  	 /// Leaves Width and Height at 0 until they are set.
	  	 /// </summary>
	  	 public DrawingFrame() { }
  	 	/// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drawingFrame"></param>
        public DrawingFrame(eDrawingFrame drawingFrame)
        {
            
            // Height always holds the shorter side and Width the longer, so each frame is
            // landscape. Any enum value other than A0 to A4 leaves both at 0.
            if (drawingFrame== eDrawingFrame.A0)
            {
                Height =841;
                Width = 1189;
            }
            else if (drawingFrame == eDrawingFrame.A1)
            {
                Height =594;
                Width = 841;
            }

            else if (drawingFrame == eDrawingFrame.A2)
            {
                Height = 420;
                Width = 594;
            }
            else if (drawingFrame == eDrawingFrame.A3)
            {
                Height = 297;
                Width = 420;
            }
            else if (drawingFrame == eDrawingFrame.A4)
            {
                Height = 210;
                Width = 297;
            }
        }

        /// <summary>
        /// 图幅宽
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 图幅高
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// 获取制定图幅对象
        /// </summary>
        /// <param name="drawingFrame"></param>
        /// <returns></returns>
        public static DrawingFrame GetSize(eDrawingFrame drawingFrame)
        {
            // Builds a new instance on every call, so callers can change its size without
            // affecting other callers.
            return new DrawingFrame(drawingFrame);
        }
    }
}
