// Stand-in for DirectShowLib (DirectShow device enumeration, Windows only). The stand-in
// cameras are the video files in the folder named by the WEBCAM_DIR environment variable
// (default: the "webcams" folder beside the program), in ordinal name order, as the stand-in
// camera library (stubs/camera/camstub.c) lists them; camera n of this list is camera n for
// VideoCapture. A file "Desk Cam_SN123.avi" is the camera "Desk Cam" with serial SN123.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class DsDevice
    {
        public string Name { get; private set; }
        public string DevicePath { get; private set; }

        [DllImport("libcamstub.so")]
        private static extern int camstub_device_name(int device, StringBuilder buf, int len);

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            var devices = new List<DsDevice>();
            var file = new StringBuilder(8400);
            while (category == FilterCategory.VideoInputDevice && camstub_device_name(devices.Count, file, file.Capacity) != 0)
            {
                string[] parts = Path.GetFileNameWithoutExtension(file.ToString()).Split('_');
                devices.Add(new DsDevice
                {
                    Name = parts[0],
                    DevicePath = @"\\?\usb#vid_046d&pid_0825&mi_00#" + parts.Last() + @"#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global"
                });
            }
            return devices.ToArray();
        }
    }
}
