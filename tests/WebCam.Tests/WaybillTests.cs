/*
 * Checks frmMain's waybill-number rules through its private TransNo_Check for each mode. Also
 * checks that VideoView reads a number from the label area of a sample camera video.
 */
using System;
using System.Threading;
using OpenCvSharp;
using WebCam;
using Xunit;

public class WaybillTests
{
    [Fact]
    public void TransNoCheckFollowsEachCouriersRule()
    {
        using (var main = new frmMain())
        {
            // Wraps the private call so that each assert reads as number and mode.
            Func<string, int, bool> check = (no, mode) => (bool)Stand.Call(main, "TransNo_Check", no, mode);
            // Pairs differ only in their last digit or in length; the last case shows letters fail
            // under mode 2.
            Assert.True(check("001234567891", 1));
            Assert.False(check("001234567892", 1));
            Assert.True(check("1234567891", 1));
            Assert.False(check("12345678911", 1));
            Assert.True(check("123456789013", 2));
            Assert.False(check("123456789014", 2));
            Assert.True(check("12345678903", 3));
            Assert.False(check("12345678904", 3));
            Assert.True(check("1234567890123", 4));
            Assert.False(check("123456789012", 4));
            Assert.True(check("1234567890", 0));
            Assert.False(check("123456789", 0));
            Assert.False(check("12345ABC9013", 2));
        }
    }

    [Fact]
    public void VideoViewReadsTheWaybillInTheLabelBox()
    {
        using (frmMain main = RecordingTests.OpenMain())
        using (var camera = new VideoCapture(System.IO.Path.Combine(Stand.Dir, "webcams", "DeskCam_SN0001.avi")))
        using (var frame = new Mat())
        {
            // Frame 30 is 5 s in: the box covers the Q mark.
            for (int i = 0; i <= 30; i++) camera.Read(frame);
            // The crop is the same box as BOXXY in the clip INIs. vid is "1" plus a time stamp.
            var view = new frmCameraSetting.vid_View { LoadImg = new Mat(frame, new Rect(480, 1, 960, 507)).Clone(), vid = "1" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), BR = "R" };
            // Clearing the slot means the assert can only pass on what VideoView writes.
            main.SNO[0] = "";
            // Run off the test thread while messages are pumped, with a 30 s limit.
            var worker = new Thread(() => Stand.Call(main, "VideoView", view));
            worker.Start();
            Assert.True(Stand.Pump(() => !worker.IsAlive, 30));
            Assert.Equal("123456789013", main.SNO[0]);
        }
    }
}
