using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using OpenCvSharp;
using WebCam;
using Xunit;

public class SettingsTests
{
    [DllImport("libc")]
    static extern int readlink(string path, byte[] buf, int size);

    /// <summary>How many captures have the stand-in camera's clip open in this process.</summary>
    static int OpenCaptures(string clip) => Directory.GetFiles("/proc/self/fd").Count(fd =>
    {
        var name = new byte[4096];
        int n = readlink(fd, name, name.Length);
        return n > 0 && Encoding.UTF8.GetString(name, 0, n) == clip;
    });

    [Fact]
    public void ThePreviewFollowsTheSettingsAndEndsWithTheDialog()
    {
        using (frmMain main = RecordingTests.OpenMain())
        using (var dialog = new frmCameraSetting(main))
        {
            IniFile._iniWrite("SN0001", "AutoFocus", "true", Stand.Dir + "\\CAMSet.ini");
            string clip = Path.Combine(Stand.Dir, "webcams", "DeskCam_SN0001.avi");
            Exception failed = null;
            int captures = 0;
            string bright = "";
            Rect box = default(Rect);
            DateTime closed = DateTime.MaxValue, ended = DateTime.MaxValue;
            // Each step has a timer of its own, so that a step still running does not hold up the next.
            Action<int, Action> at = (seconds, step) =>
            {
                var timer = new Timer { Interval = seconds * 1000 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    try { step(); }
                    catch (Exception ex) { failed = failed ?? ex; }
                };
                timer.Start();
            };
            // As a user does: pick the camera and press Start; the preview runs until it ends.
            dialog.Shown += (s, e) =>
            {
                try
                {
                    Stand.Field<ComboBox>(dialog, "cb_CameraName").SelectedIndex = 0;
                    bright = Stand.Field<TextBox>(dialog, "tb_Bright").Text;
                    Stand.Call(dialog, "btn_Start_Click", null, EventArgs.Empty);
                }
                catch (Exception ex) { failed = ex; }
                ended = DateTime.Now;
            };
            at(2, () => Stand.Field<ComboBox>(dialog, "cb_CameraSize").SelectedIndex = 3);   // 2560*1440
            at(4, () =>
            {
                captures = OpenCaptures(clip);
                Stand.Field<ComboBox>(dialog, "cbo_DetectSize").SelectedIndex = 2;   // 대
                Stand.Field<RadioButton>(dialog, "rb_Right").Checked = true;
            });
            at(6, () => { box = Stand.Field<Rect>(dialog, "rXY"); closed = DateTime.Now; dialog.Close(); });
            at(20, () => { dialog.M_Mode = "P"; dialog.Close(); });
            dialog.ShowDialog();

            Assert.Null(failed);
            // The saved brightness 128 is within this camera's 0..255.
            Assert.Equal("128", bright);
            // The size change closed the running capture before the preview opened the camera again.
            Assert.Equal(1, captures);
            Assert.True(box.X > 960 && box.X + box.Width <= 1920, box.ToString());
            Assert.True(ended - closed < TimeSpan.FromSeconds(3), "the preview ran on after the dialog closed");
            Assert.Equal(0, OpenCaptures(clip));
        }
    }
}
