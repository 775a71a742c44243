// Stands with the BarcodeXpress stand-in. On Windows this is the AxHost helper that makes an
// OLE picture (IPictureDisp) from an Image for the ActiveX reader; this host has no COM (Mono's
// AxHost.GetIPictureDispFromPicture throws NotImplementedException), so the Image itself is
// handed on to BarcodeXpress.AnalyzeIPicture.
using System.Drawing;

namespace WebCam
{
    internal static class IconConverter
    {
        public static object GetIPictureDispFromImage(Image image)
        {
            return image;
        }
    }
}
