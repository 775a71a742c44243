// Stand-in for Accusoft BarcodeXpress 7 (a commercial barcode-reading ActiveX, not to be had
// here). The decoding is done by ZXing.Net: every barcode found in the picture, in the order
// found.
using System.Drawing;
using ZXing;

namespace AccusoftBarcodeXpress7
{
    public class BarcodeXpress
    {
        private Result[] found = new Result[0];

        public int BarcodeType { get; set; }
        public short NumBarcodes { get { return (short)found.Length; } }
        public string BarcodeResult { get; private set; } = "";

        // The picture is the Image that IconConverter.GetIPictureDispFromImage hands on.
        public void AnalyzeIPicture(object picture)
        {
            var reader = new BarcodeReader { AutoRotate = true };
            reader.Options.TryHarder = true;
            using (var bitmap = new Bitmap((Image)picture))
                found = reader.DecodeMultiple(bitmap) ?? new Result[0];
        }

        public void GetBarcode(short index)
        {
            BarcodeResult = found[index].Text;
        }
    }
}
