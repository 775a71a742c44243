// Stand-in for DirectShowLib (DirectShow device enumeration, Windows only). The stand-in
// cameras are the video files in the folder named by the WEBCAM_DIR environment variable
// (default: the "webcams" folder beside the program), in ordinal name order; camera n of this
// list is camera n for VideoCapture, which stubs/camera/camstub.c opens from the same folder.
using System;
using System.IO;
using System.Linq;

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

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            string dir = Environment.GetEnvironmentVariable("WEBCAM_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webcams");
            if (category != FilterCategory.VideoInputDevice || !Directory.Exists(dir)) return new DsDevice[0];
            return Directory.GetFiles(dir)
                .Where(f => f.EndsWith(".avi", StringComparison.Ordinal) || f.EndsWith(".mp4", StringComparison.Ordinal))
                .Select(Path.GetFileName)
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new DsDevice
                {
                    // A file "Desk Cam_SN123.avi" is the camera "Desk Cam" with serial SN123.
                    Name = Path.GetFileNameWithoutExtension(f).Split('_')[0],
                    DevicePath = @"\\?\usb#vid_046d&pid_0825&mi_00#" + Path.GetFileNameWithoutExtension(f).Split('_').Last() + @"#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global"
                })
                .ToArray();
        }
    }
}
