/*
 * Holds four page margin values, left, right, top and bottom, set together by the constructor and
 * changeable afterwards through public setters.
 */
namespace Evdevio.Const {
    public class PaperMargin {

        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }

        public PaperMargin(double left, double right, double top, double bottom) {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }
    }
}
