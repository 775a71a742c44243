using System;
using System.IO;
using System.Linq;
using System.Threading;
using WebCam;
using Xunit;

public class UploadTests
{
    /// <summary>
    /// Writes a clip's [SET] INI with the given REC, TransNoRead and WaitTime values, plus an avi
    /// of aviBytes random bytes, and returns the INI path.
    /// </summary>
    static string Clip(string vod, string name, string rec, string transNoRead, int waitMs, int aviBytes)
    {
        string ini = Path.Combine(vod, name + ".INI");
        File.WriteAllText(ini, "[SET]\nREC=" + rec + "\nConnect=N\ninvoice_location=0\nrec_start_dts=2026/12/13 10:00:00\nrec_end_dts=2026/12/13 10:00:40\nTIME=40\n" +
            "TransNoRead=" + transNoRead + "\nMoveTime=1200\nWaitTime=" + waitMs + "\nCourierCode=02\nTransNo=123456789013\nBOXXY=480,1,960,507\n");
        var bytes = new byte[aviBytes];
        // The fixed seed gives the same bytes on every run; only the length is checked later.
        new Random(1).NextBytes(bytes);
        File.WriteAllBytes(Path.Combine(vod, name + ".avi"), bytes);
        return ini;
    }

    /// <summary>
    /// The test thread keeps pumping messages while the worker runs, so any work the method hands
    /// to the form's thread still gets done; after 60 s the test fails.
    /// </summary>
    static void Run(frmMain main, string method)
    {
        // The cast makes the params array hold one null argument instead of being a null array.
        var worker = new Thread(() => Stand.Call(main, method, (object)null));
        worker.Start();
        Assert.True(Stand.Pump(() => !worker.IsAlive, 60), method + " did not end");
    }

    [Fact]
    public void UploadsFinishedClipsReportsIdleOnesAndDeletesOnceProcessed()
    {
        string vod = Stand.EmptyVod();
        // The time stamp keeps clip names from different runs apart.
        string stamp = DateTime.Now.ToString("HHmmssfff");
        using (frmMain main = RecordingTests.OpenMain())
        {
            // Fills Account.FLS, whose first root is used below to find the stored copy.
            Account.FTPLISTLOAD();
            // C0 is finished; C1 is the same but 1000000 bytes and should vanish; C2 waits for a
            // read and idled 6 min; C3 is still recording (R) and should be left alone.
            Clip(vod, "C0_" + stamp, "E", "N", 0, 1500000);
            Clip(vod, "C1_" + stamp, "E", "N", 0, 1000000);
            Clip(vod, "C2_" + stamp, "E", "Y", 6 * 60 * 1000, 1500000);
            Clip(vod, "C3_" + stamp, "R", "N", 0, 1500000);

            Run(main, "VOD_FTP_UPLOAD");

            // The stored path is root/today's yyyyMMdd/SHOP_SEQ/SNO/file name.
            string stored = Account.FLS[0].root + "/" + DateTime.Now.ToString("yyyyMMdd") + "/" + Account.SHOP_SEQ + "/" + Account.SNO + "/C0_" + stamp + ".avi";
            Assert.Equal(1500000, new FileInfo(stored).Length);
            // An uploaded clip's INI gets the T_ prefix and REC=T.
            Assert.Equal("T", IniFile._iniGet("SET", "REC", Path.Combine(vod, "T_C0_" + stamp + ".INI")));
            Assert.Contains(Stand.Stub("/stub/reported")["data"]["upload_info"], u => (string)u["file_name"] == "C0_" + stamp + ".avi" && (string)u["reco_invoice_no"] == "123456789013");
            Assert.False(File.Exists(Path.Combine(vod, "C1_" + stamp + ".INI")) || File.Exists(Path.Combine(vod, "C1_" + stamp + ".avi")));
            Assert.True(File.Exists(Path.Combine(vod, "N_C2_" + stamp + ".INI")));
            Assert.Contains(Stand.Stub("/stub/reported")["data"]["stop_info"], s => (string)s["device_no"] == "2");
            Assert.True(File.Exists(Path.Combine(vod, "C3_" + stamp + ".INI")));

            // A clip reported but not yet in the storage is kept until it is.
            File.Copy(Path.Combine(vod, "T_C0_" + stamp + ".INI"), Path.Combine(vod, "T_C4_" + stamp + ".INI"));
            File.WriteAllText(Path.Combine(vod, "C4_" + stamp + ".avi"), "");
            // Called directly with a null sender, outside the timer.
            Stand.Call(main, "DeleteTimer_Tick", null, EventArgs.Empty);
            // Ordinal order puts upper case before lower case, so each .INI sorts ahead of its
            // .avi. T_C0 is gone because its clip is in storage, but C4 stays.
            Assert.Equal(new[] { "C3_" + stamp + ".INI", "C3_" + stamp + ".avi", "C4_" + stamp + ".avi", "T_C4_" + stamp + ".INI" },
                Directory.GetFiles(vod).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray());
        }
    }

    [Fact]
    public void AFailedFolderCheckOrAnUnauthorisedReportEndsTheRun()
    {
        string vod = Stand.EmptyVod();
        string stamp = DateTime.Now.ToString("HHmmssfff");
        using (frmMain main = RecordingTests.OpenMain())
        {
            Clip(vod, "C0_" + stamp, "E", "N", 0, 1500000);

            // A folder that the storage user may not make.
            Account.FTPLISTLOAD();
            // A root the storage user cannot create makes the folder check fail.
            Account.FLS[0].root = "/no-such-root";
            Run(main, "VOD_FTP_UPLOAD");
            // The run must reset FTPUPMODE to empty and leave the clip's INI unrenamed.
            Assert.Equal("", Stand.Field<string>(main, "FTPUPMODE"));
            Assert.True(File.Exists(Path.Combine(vod, "C0_" + stamp + ".INI")));

            // The report is refused (401): the token is renewed and the next run reports the clip.
            Account.FTPLISTLOAD();
            string old = Account.token;
            Stand.Stub("/stub/revoke");
            Run(main, "VOD_FTP_UPLOAD");
            Assert.NotEqual(old, Account.token);
            Assert.True(File.Exists(Path.Combine(vod, "C0_" + stamp + ".INI")));
            // Only the second run, with the new token, reports and renames the clip.
            Run(main, "VOD_FTP_UPLOAD");
            Assert.True(File.Exists(Path.Combine(vod, "T_C0_" + stamp + ".INI")));
        }
    }

    [Fact]
    public void AnUnknownTokenIsRefreshed()
    {
        string vod = Stand.EmptyVod();
        using (frmMain main = RecordingTests.OpenMain())
        {
            // INIs with only [SET] are enough for the cleanup tick.
            File.WriteAllText(Path.Combine(vod, "N_C0_1.INI"), "[SET]\n");
            File.WriteAllText(Path.Combine(vod, "T_C0_2.INI"), "[SET]\n");
            string old = Account.token;
            Stand.Stub("/stub/revoke");
            Stand.Call(main, "DeleteTimer_Tick", null, EventArgs.Empty);
            Assert.NotEqual(old, Account.token);
            Assert.True(File.Exists(Path.Combine(vod, "N_C0_1.INI")));
            // The first tick only renews the token, and the second deletes the N_ INI.
            Stand.Call(main, "DeleteTimer_Tick", null, EventArgs.Empty);
            Assert.False(File.Exists(Path.Combine(vod, "N_C0_1.INI")));
        }
    }
}
