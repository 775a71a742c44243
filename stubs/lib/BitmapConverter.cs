// Stand-in for OpenCvSharp.Extensions.BitmapConverter (the OpenCvSharp4.Extensions package is
// not served here). OpenCV encodes the Mat as BMP and System.Drawing loads it.
using System.Drawing;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(Mat src)
        {
            using (var ms = new MemoryStream(src.ToBytes(".bmp")))
            using (var loaded = new Bitmap(ms))
            {
                return new Bitmap(loaded);
            }
        }
    }
}
