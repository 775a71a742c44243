using System.IO;
using System.Linq;
using System.Windows.Forms;
using WebCam;
using Xunit;

public class RecordingTests
{
    /// <summary>Signs in with minutes, saves the stand-in camera's settings as the dialog does, and opens the main window.</summary>
    internal static frmMain OpenMain(string user = "desk1", string password = "desk1pw")
    {
        string msg = "";
        Assert.True(Stand.SignIn(user, password, ref msg), msg);
        Stand.Grant(user, 6000, 3000);
        foreach (string serial in new[] { "SN0001", "SN0002" })
        {
            string ini = Stand.Dir + "\\CAMSet.ini";
            IniFile._iniWrite(serial, "AutoFocus", "false", ini);
            IniFile._iniWrite(serial, "FourCC", "MJPG", ini);
            IniFile._iniWrite(serial, "ATX", "0", ini);
            IniFile._iniWrite(serial, "BTX", "128", ini);
            IniFile._iniWrite(serial, "VCHK", "true", ini);
            // The '*' separator matters: the third test rewrites this as 1920x1080 and then no
            // worker starts.
            IniFile._iniWrite(serial, "Size", "1920*1080", ini);
            IniFile._iniWrite(serial, "Box", "상", ini);
            IniFile._iniWrite(serial, "BoxSize", "중", ini);
            IniFile._iniWrite(serial, "MIMG", serial + ".JPG", ini);
            // The same four numbers are expected back in the finished clip's INI as BOXXY.
            IniFile._iniWrite(serial, "BOXXY", "480,1,960,507", ini);
        }
        // A null key removes a whole section, so slots 0 to 3 start without saved Config.ini
        // entries.
        for (int i = 0; i < 4; i++) IniFile._iniWrite(i.ToString(), null, null, Stand.Dir + "\\Config.ini");
        Directory.CreateDirectory(Path.Combine(Stand.Dir, "VOD"));
        // No upload run during these tests: the upload timer starts only with a server list.
        Account.FLS = null;
        var main = new frmMain();
        // Show raises the form's Load, and DoEvents runs the queued messages before the test goes
        // on.
        main.Show();
        Application.DoEvents();
        return main;
    }

    /// <summary>Starts camera slot 1 on the given stand-in camera with courier 02 and waybill recognition, and returns the first finished clip's INI.</summary>
    static string RecordOneClip(frmMain main, string camera)
    {
        // SelectedIndex 2 gives courier 02, as the asserted CourierCode shows; index 0 is the
        // blank entry that the third test refuses.
        Stand.Field<ComboBox>(main, "cboVDNM1").Text = camera;
        Stand.Field<ComboBox>(main, "cboCourier1").SelectedIndex = 2;
        Stand.Field<CheckBox>(main, "chk1Recog").Checked = true;
        Stand.Call(main, "butS_Click", null, null);
        string vod = Path.Combine(Stand.Dir, "VOD");
        // Slot 1's clips are named C0_, as isRun[0] is its flag; up to 90 s is allowed for the
        // first one to be closed.
        Assert.True(Stand.Pump(() => Directory.GetFiles(vod, "C0_*.INI").Any(), 90), "no clip finished");
        Stand.Call(main, "butE_Click", null, null);
        Assert.False(main.isRun[0]);
        return Directory.GetFiles(vod, "C0_*.INI").OrderBy(f => f).First();
    }

    [Fact]
    public void RecordsAClipWhileTheBoxCoversTheMarkAndReadsItsWaybill()
    {
        Stand.EmptyVod();
        using (frmMain main = OpenMain())
        {
            string ini = RecordOneClip(main, "DeskCam");
            Assert.Equal("123456789013", IniFile._iniGet("SET", "TransNo", ini));
            Assert.Equal("N", IniFile._iniGet("SET", "TransNoRead", ini));
            Assert.Equal("E", IniFile._iniGet("SET", "REC", ini));
            Assert.Equal("N", IniFile._iniGet("SET", "Connect", ini));
            Assert.Equal("02", IniFile._iniGet("SET", "CourierCode", ini));
            Assert.Equal("0", IniFile._iniGet("SET", "invoice_location", ini));
            Assert.Equal("480,1,960,507", IniFile._iniGet("SET", "BOXXY", ini));
            Assert.NotEqual("(NONE)", IniFile._iniGet("SET", "rec_end_dts", ini));
            Assert.True(int.Parse(IniFile._iniGet("SET", "TIME", ini)) >= 3);
            Assert.True(new FileInfo(Path.ChangeExtension(ini, ".avi")).Length > 0);
            Assert.True(Stand.Field<Button>(main, "butS").Enabled);
        }
    }

    [Fact]
    public void StopsWhileTheMarkIsBackCloseTheClips()
    {
        string vod = Stand.EmptyVod();
        using (frmMain main = OpenMain())
        {
            // Slot 1 by the Start button, slot 2 by its own start button.
            Stand.Field<ComboBox>(main, "cboVDNM1").Text = "DeskCam";
            Stand.Field<ComboBox>(main, "cboCourier1").SelectedIndex = 2;
            Stand.Call(main, "butS_Click", null, null);
            Stand.Field<ComboBox>(main, "cboVDNM2").Text = "SideCam";
            Stand.Field<ComboBox>(main, "cboCourier2").SelectedIndex = 2;
            Stand.Call(main, "butS2_Click", null, null);
            // A P_ prefix marks a clip that is not yet closed; both slots must have one open
            // within 30 s.
            Assert.True(Stand.Pump(() => Directory.GetFiles(vod, "P_C*.INI").Length == 2, 30), "no clips started");
            // The box is lifted 6 s after a clip starts; the marker is then back (W) for 10 s.
            Stand.Pump(() => false, 10);
            // Slot 1's own button, pressed while the slot runs, stops it; isRun[0] must fall
            // within 10 s.
            Stand.Call(main, "butS1_Click", null, null);
            Assert.True(Stand.Pump(() => !main.isRun[0], 10));
            Stand.Call(main, "butE_Click", null, null);
            // No P_ file is left, so Stop closed both clips, and each one must end with REC E and
            // Connect N.
            Assert.Empty(Directory.GetFiles(vod, "P_*.INI"));
            string[] clips = Directory.GetFiles(vod, "C*.INI");
            Assert.Equal(2, clips.Length);
            Assert.All(clips, ini => Assert.Equal("E", IniFile._iniGet("SET", "REC", ini)));
            Assert.All(clips, ini => Assert.Equal("N", IniFile._iniGet("SET", "Connect", ini)));
        }
    }

    [Fact]
    public void AStartWithoutAWorkerOrACourierLeavesTheSlotIdle()
    {
        Stand.EmptyVod();
        using (frmMain main = OpenMain())
        {
            // A saved size without '*' starts no worker, and Stop then returns.
            IniFile._iniWrite("SN0001", "Size", "1920x1080", Stand.Dir + "\\CAMSet.ini");
            Stand.Field<ComboBox>(main, "cboVDNM1").Text = "DeskCam";
            Stand.Field<ComboBox>(main, "cboCourier1").SelectedIndex = 2;
            Stand.Call(main, "butS_Click", null, null);
            Assert.False(main.isRun[0]);
            Stand.Call(main, "butE_Click", null, null);

            // The slot's own start button with the blank courier entry is refused.
            Stand.Field<ComboBox>(main, "cboCourier1").SelectedIndex = 0;
            Assert.Contains("택배사를 선택해 주세요.", Stand.Answering(() => Stand.Call(main, "butS1_Click", null, null)));
            Assert.False(main.isRun[0]);
            // The slot button keeps its 시작 caption, so the refused start changed nothing.
            Assert.Equal("시작", main.butSub[0].Text);
        }
    }

    [Fact]
    public void LeftoverClipsAreRestoredAtStart()
    {
        string vod = Stand.EmptyVod();
        // A leftover open clip at REC R: at start its P_ prefix must go and REC become E, and the
        // already renamed C2 clip at R is set to E as well.
        File.WriteAllText(Path.Combine(vod, "P_C1_20260101120000.INI"), "[SET]\nREC=R\n");
        File.WriteAllText(Path.Combine(vod, "C2_20260101120000.INI"), "[SET]\nREC=R\n");
        using (OpenMain())
        {
            Assert.False(File.Exists(Path.Combine(vod, "P_C1_20260101120000.INI")));
            Assert.Equal("E", IniFile._iniGet("SET", "REC", Path.Combine(vod, "C1_20260101120000.INI")));
            Assert.Equal("E", IniFile._iniGet("SET", "REC", Path.Combine(vod, "C2_20260101120000.INI")));
        }
    }
}
