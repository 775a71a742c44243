// Makes the stand-in cameras' clips: 1920x1080 MJPG at 6 frames a second. A table with the Q mark
// inside the top label box (3 s), then a box whose label carries the waybill number as Code128
// covering it (6 s), then the box lifted again (12 s).
// Usage: ClipGen.exe <output.avi> <waybill number> [Q mark template .jpg to write]
using OpenCvSharp;
using System.Runtime.InteropServices;
using ZXing;

class ClipGen
{
    // The Q mark's place in the frame, inside the top label box of a 1920x1080 camera.
    static readonly Rect QMark = new Rect(890, 130, 140, 140);

    static void Main(string[] args)
    {
        using (Mat table = Table())
        using (Mat box = Box(table.Clone(), args[1]))
        using (var writer = new VideoWriter(args[0], FourCC.MJPG, 6, new Size(1920, 1080)))
        {
            for (int i = 0; i < 6 * 21; i++)
                writer.Write(i >= 6 * 3 && i < 6 * 9 ? box : table);
            if (args.Length > 2) new Mat(table, QMark).SaveImage(args[2]);
        }
    }

    static Mat Table()
    {
        var m = new Mat(1080, 1920, MatType.CV_8UC3, new Scalar(90, 120, 150));
        for (int x = 0; x < 1920; x += 160) Cv2.Line(m, new Point(x, 0), new Point(x, 1079), new Scalar(70, 100, 130), 3);
        m.Rectangle(QMark, Scalar.White, -1);
        m.Rectangle(new Rect(QMark.X + 10, QMark.Y + 10, 120, 120), Scalar.Black, -1);
        m.PutText("Q", new Point(QMark.X + 22, QMark.Y + 118), HersheyFonts.HersheyDuplex, 4, Scalar.White, 8);
        return m;
    }

    static Mat Box(Mat m, string waybill)
    {
        m.Rectangle(new Rect(560, 40, 800, 700), new Scalar(60, 110, 170), -1);
        m.Rectangle(new Rect(640, 80, 640, 300), Scalar.White, -1);
        var pixels = new BarcodeWriterPixelData
        {
            Format = BarcodeFormat.CODE_128,
            Options = new ZXing.Common.EncodingOptions { Width = 560, Height = 180, Margin = 10, PureBarcode = false }
        }.Write(waybill);
        using (var bgra = new Mat(pixels.Height, pixels.Width, MatType.CV_8UC4))
        using (var bgr = new Mat())
        {
            Marshal.Copy(pixels.Pixels, 0, bgra.Data, pixels.Pixels.Length);
            Cv2.CvtColor(bgra, bgr, ColorConversionCodes.BGRA2BGR);
            bgr.CopyTo(new Mat(m, new Rect(680, 110, pixels.Width, pixels.Height)));
        }
        return m;
    }
}
