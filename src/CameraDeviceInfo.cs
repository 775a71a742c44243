namespace WebCam
{
    /// <summary>A camera found by RefreshCameraDevice: its serial number, vendor id and list position.</summary>
    public class CameraDeviceInfo
    {
        public string SerialNumber;
        public string VendorID;
        public int Index;
    }
}
