/*
 * Drives one camera from opening to stopping. It opens the device through DirectShow and fixes a
 * detection box R0 from saved coordinates or from the Box and BoxSize choices. It then loops about
 * six times a second until a stop request, an empty frame or an exception ends it. On each pass it
 * matches the template handle.MCT inside R0, and that score drives the NowRec state, which decides
 * when a DIVX clip under VOD is opened, written, rolled over or closed; the clip's details live in
 * a P_ INI file that is renamed without the prefix once the clip ends. The same pass runs MOG2
 * background subtraction on a quarter-size copy to log MoveTime and WaitTime, hands a copy of the
 * box to a VideoView thread once every six frames, and checks whatever then appears in SNO for
 * this camera with TransNo_Check. It shares M_Mode, isRun, SNO, BSMODE, BSCNT, BSDATA, BSERR and
 * FTPUPMODE with other code, and every return sets isRun for this camera to false.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using OpenCvSharp;
using OpenCvSharp.Extensions;
using static WebCam.frmCameraSetting;


namespace WebCam
{
    public partial class frmMain
    {
        /// <summary>
        /// 바코드 인식
        /// </summary>
        private void RecogBarcode(object obj)
        {
            // handle carries this camera's slot: idx picks its entries in isRun, SNO and cRecog,
            // its settings shape the box and focus, and vi, p and MCT are the capture, the preview
            // control whose Image is replaced, and the template searched for.
            vid_class handle = (vid_class)obj;


            // Name of the clip opened last; at the 10-minute rollover it is written as FNM into
            // the next clip before being replaced.
            string ConNum = "";
            // NowRec is the clip state: "" means a clip must be opened on this pass, "R" a clip is
            // recording, "W" the template matched during a recording and frames are still written
            // for up to 10 s, and "P" no clip is open while the template stays matched.
            string NowRec = "";
            // Base name of the open clip, C plus camera idx plus _ plus yyyyMMddHHmmss, used for
            // both the .avi and the P_ INI; camera idx 1 gives C1_ followed by 14 digits.
            string InvoiceNum = "";
            
            // The first valid number read in a clip waits here; only a second read of the same
            // value on a later pass marks it as confirmed.
            string _orderno = "";
            // Set on every pass where the template matches and cleared only at the 10-minute
            // rollover; it gates the TransNo write.
            bool isReadingInvoice = false;  //송장 인식후 영상녹화를 진행중여부

            // Start of the W state; once 10 s pass from here with the template still matched, the
            // clip is closed.
            DateTime movingChkDts = DateTime.Now;
            // TickCount at clip open; the TIME key and the 600-second rollover are both whole
            // seconds measured from it.
            int recStartTick = 0;
            TXT_ADD((handle.idx + 1).ToString() + "카메라 녹화를 시작합니다.");

            // Starts unopened; after every close it is swapped for a new unopened writer, and it
            // is opened only on a pass that finds NowRec empty.
            VideoWriter writer = new VideoWriter();
            // Outline pen for R0 on the preview, replaced on most passes by colour: green for a
            // confirmed number, yellow for a rejected one, red while recording, white otherwise.
            Pen pen = new Pen(Color.Green, 9f);


            string recsch = "";
            int _tickcount = 0;
            // Detection box in full-frame pixels; the template is searched only inside it, and its
            // X,Y,Width,Height go into each clip's BOXXY key.
            OpenCvSharp.Rect R0 = new OpenCvSharp.Rect(0, 0, 0, 0);
            int TimeOffset = 0;


            handle.vi = new VideoCapture(handle.vid, VideoCaptureAPIs.DSHOW);
            // A 0 by 0 frame size right after opening is taken as a device that did not open, so
            // the slot is marked not running and the method returns before the loop.
            if (handle.vi.FrameWidth ==0 && handle.vi.FrameHeight ==0) { handle.vi.Dispose(); isRun[handle.idx] = false; return; }

            // These are requests; the code below reads FrameWidth and FrameHeight back, so every
            // size after this uses what the device accepted.
            handle.vi.FrameWidth = handle.FrameWidth;
            handle.vi.FrameHeight = handle.FrameHeight;

            // Offsets stay 0 until a side is at least 20% above 1920x1080; past that, voffset
            // shrinks the side box to about 1404 rows and hoffset keeps 1728/FrameWidth of its
            // width. At 3840x2160: (3840-1920)/1920 = 1, so hoffset = 1 - 1728/3840 = 0.55 and
            // voffset = 1 - 1404/2160 = 0.35.
            double hoffset = (handle.vi.FrameWidth - 1920) / 1920d < 0.2 ? 0 : 1d - 1728d / handle.vi.FrameWidth;
            double voffset = (handle.vi.FrameHeight - 1080) / 1080d < 0.2 ? 0 : 1d - 1404d / handle.vi.FrameHeight;


            // An empty FourCC leaves the device's pixel format alone; when given, it is set after
            // the size request.
            if (handle.FourCC != "") handle.vi.FourCC = handle.FourCC;
            // WW is half the width and HH two fifths of the height in integer steps; at 1920x1080,
            // WW = 960 and HH = 1080/5*2 = 432.
            int WW = handle.vi.FrameWidth / 2;
            int HH = handle.vi.FrameHeight / 5 * 2;


            // Saved coordinates win over Box and BoxSize; the text must be four comma-separated
            // integers, since a missing part or a non-number throws here, before the loop's try
            // block.
            if (handle.BOXXY != "(NONE)" && handle.BOXXY != "")
            {
                R0.X = int.Parse(handle.BOXXY.Split(',')[0]);
                R0.Y = int.Parse(handle.BOXXY.Split(',')[1]);
                R0.Width = int.Parse(handle.BOXXY.Split(',')[2]);
                R0.Height = int.Parse(handle.BOXXY.Split(',')[3]);
            }
            else
            {
                // Box picks the side: 0 a top band, 1 a bottom band, 2 a tall box at the left edge
                // (X = 1), 3 one at the right edge. BoxSize 1 and 2 grow it by 75 or 150 pixels
                // away from that edge, other BoxSize values act like 0, and any other Box value
                // leaves R0 at zero size.
                switch (handle.Box)
                {
                    // Top band centred horizontally: at 1920x1080 it is X 480, Y 1, 960 wide and
                    // 432, 507 or 582 high for BoxSize 0, 1 or 2.
                    case 0:
                        switch (handle.BoxSize)
                        {
                            case 0:
                                //상
                                R0.X = WW / 2;
                                R0.Y = 1;
                                R0.Width = WW;
                                R0.Height = HH;
                                break;
                            case 1:
                                //상
                                R0.X = WW / 2;
                                R0.Y = 1;
                                R0.Width = WW;
                                R0.Height = HH + 75;
                                break;
                            case 2:
                                //상
                                R0.X = WW / 2;
                                R0.Y = 1;
                                R0.Width = WW;
                                R0.Height = HH + 150;
                                break;
                            default:
                                R0.X = WW / 2;
                                R0.Y = 1;
                                R0.Width = WW;
                                R0.Height = HH;
                                break;

                        }
                        break;
                    // Bottom band ending at the last row: at 1920x1080 with BoxSize 2, Y = 1080 -
                    // 432 - 150 = 498 and Height = 432 + 150 = 582, so Y + Height = 1080.
                    case 1:
                        switch (handle.BoxSize)
                        {
                            case 0:
                                //하
                                R0.X = WW / 2;
                                R0.Y = handle.vi.FrameHeight - HH;
                                R0.Width = handle.vi.FrameWidth / 2;
                                R0.Height = handle.vi.FrameHeight / 5 * 2;
                                break;
                            case 1:
                                //하
                                R0.X = WW / 2;
                                R0.Y = handle.vi.FrameHeight - HH - 75;
                                R0.Width = handle.vi.FrameWidth / 2;
                                R0.Height = handle.vi.FrameHeight / 5 * 2 + 75;
                                break;
                            case 2:
                                //하
                                R0.X = WW / 2;
                                R0.Y = handle.vi.FrameHeight - HH - 150;
                                R0.Width = handle.vi.FrameWidth / 2;
                                R0.Height = handle.vi.FrameHeight / 5 * 2 + 150;
                                recsch = "";
                                break;
                            default:
                                //하
                                R0.X = WW / 2;
                                R0.Y = handle.vi.FrameHeight - HH;
                                R0.Width = handle.vi.FrameWidth / 2;
                                R0.Height = handle.vi.FrameHeight / 5 * 2;
                                break;

                        }
                        break;
                    // Width starts at 1.25 HH, or 1.5 HH when height/width is under 0.7, is cut by
                    // hoffset, then grows by the BoxSize amount. At 1920x1080 BoxSize 0: 1080/1920
                    // = 0.5625, so Width = 432 + 216 = 648, Y = 0, Height = 1080. At 3840x2160, HH
                    // = 864 and Width = 1296 - (int)(1296 * 0.55) = 584, with Y about 378 and
                    // Height about 1404.
                    case 2:
                        switch (handle.BoxSize)
                        {
                            case 0:
                                //우
                                R0.X = 1;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = HH + HH / 4;
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7)  R0.Width = HH + HH / 2;
                                R0.Width =R0.Width - (int)(R0.Width * hoffset);

                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            case 1:
                                //우
                                R0.X = 1;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = HH + HH / 4;
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.Width = R0.Width + 75;
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            case 2:
                                //우
                                R0.X = 1;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = HH + HH / 4;
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.Width = R0.Width + 150;
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            default:
                                //우
                                R0.X = 1;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = HH + HH / 4;
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;

                        }
                        break;
                    // Mirror of Box 2 against the right edge: X is placed after the width is cut,
                    // and BoxSize moves X left by the same 75 or 150 it adds to the width, so the
                    // box still ends at FrameWidth. At 1920x1080 BoxSize 1: Width 648, X = 1920 -
                    // 648 - 75 = 1197, final Width 723.
                    case 3:
                        switch (handle.BoxSize)
                        {
                            case 0:

                                //좌
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                else R0.Width = HH + HH / 4;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.X = handle.vi.FrameWidth - R0.Width;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            case 1:

                                //좌
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                else R0.Width = HH + HH / 4;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.X = handle.vi.FrameWidth - R0.Width - 75;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = R0.Width + 75;
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            case 2:

                                //좌
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                else R0.Width = HH + HH / 4;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.X = handle.vi.FrameWidth - R0.Width - 150;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Width = R0.Width + 150;
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                            default:

                                //좌
                                if (handle.vi.FrameHeight * 1d / handle.vi.FrameWidth < 0.7) R0.Width = HH + HH / 2;
                                else R0.Width = HH + HH / 4;
                                R0.Width = R0.Width - (int)(R0.Width * hoffset);
                                R0.X = handle.vi.FrameWidth - R0.Width;
                                R0.Y = (int)(handle.vi.FrameHeight * voffset / 2d);
                                R0.Height = handle.vi.FrameHeight - (int)(handle.vi.FrameHeight * voffset);
                                recsch = "R";
                                break;
                        }
                        break;
                }
            }


            // With autofocus on, the typed focus and brightness are still sent first, then
            // autofocus is switched on both through Set and through the property.
            if (handle.AutoFocus.Checked)
            {
                if (handle.tx.Text != "") handle.vi.Focus = double.Parse(handle.tx.Text);
                if (handle.txB.Text != "") handle.vi.Brightness = double.Parse(handle.txB.Text);
                handle.vi.Set(VideoCaptureProperties.AutoFocus, 1);

                handle.vi.AutoFocus = true;
            }
            else
            {
                // Autofocus is switched off before the manual values are written; both text boxes
                // must hold text double.Parse accepts, or the exception leaves the method here.
                handle.vi.AutoFocus = false;
                if (handle.tx.Text != "") handle.vi.Focus = double.Parse(handle.tx.Text);
                if (handle.txB.Text != "") handle.vi.Brightness = double.Parse(handle.txB.Text);
            }
            // Per-frame budget in ms: 1000/6 = 166.67 rounds to 167, matching the 6 fps the clips
            // are written at.
            _tickcount = (int)Math.Round(1000.0 / 6);

            // Frame counter that runs 0 to 5; reaching 6 it is reset at the top of the next pass.
            // Recognition starts on value 5, and the preview refreshes on even values when the
            // default view is on.
            int Valuechk = 0;
            Mat frame = new Mat();

            // One Mat reused for every box copy passed to VideoView.
            Mat frame2 = new Mat();

            PointF newLoc;
            newLoc = new PointF();
            bool Pcolor = false;

            BackgroundSubtractorMOG2 subtractor = null;
            // MOG2 with a 500-frame history, variance threshold 16 and shadow detection on.
            subtractor = BackgroundSubtractorMOG2.Create(500, 16, true);
            Mat bg_mask = new Mat();



            // Motion timing in ms: ticOld marks the last motion edge, ticMoveTime sums the time
            // between consecutive moving passes for the current clip, and ticWaitTime is the time
            // since ticOld while nothing moves.
            int ticOld = 0;
            int ticWaitTime = 0;
            int ticMoveTime = 0;
            // True while the previous pass saw motion.
            bool isMoveTime = false;



            // One pass per frame; the only ways out are the returns below, each releasing the
            // camera, disposing the subtractor and closing an open clip first.
            while (true)
            {
                int ttime = System.Environment.TickCount;

                // On the first wrap after start, and only once because Pcolor then stays true,
                // manual focus and brightness are re-sent if the camera reports a focus different
                // from the text box.
                if (Valuechk > 5)
                {
                    if (!Pcolor)
                    {
                        if (!handle.AutoFocus.Checked)
                        {
                            if (handle.tx.Text != "" && handle.vi.Focus != double.Parse(handle.tx.Text))
                            {
                                handle.vi.AutoFocus = false;
                                if (handle.tx.Text != "") handle.vi.Focus = double.Parse(handle.tx.Text);
                                if (handle.txB.Text != "") handle.vi.Brightness = double.Parse(handle.txB.Text);
                            }
                        }
                        Pcolor = true;
                    }

                    Valuechk = 0; 
                    TimeOffset = 0;
                }
                // M_Mode P stops this camera; the branch does not reset M_Mode, so any other loop
                // running this method also stops on its next pass. FTPUPMODE ends as U.
                if (M_Mode == "P")
                {
                    handle.vi.Release();
                    handle.vi.Dispose();
                    subtractor.Dispose();
                    writer.Dispose();

                    // An open clip (R, or W after the marker came back) is closed with Connect N,
                    // its end time and REC E before its P_ file is renamed.
                    if (NowRec == "R" || NowRec == "W")
                    {
                        IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    }

                    // After any stop the preview shows NoVideo.JPG, loaded from the working
                    // directory.
                    handle.p.Image = Image.FromFile("NoVideo.JPG");

                    TXT_ADD((handle.idx + 1).ToString() + "카메라 녹화를 중지합니다.");

                    if (NowRec == "R" || NowRec == "W")
                    {

                        // Dropping the P_ prefix marks the INI of a finished clip; a missing file
                        // or empty InvoiceNum skips the move.
                        if (InvoiceNum.Length > 0 && File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");
                    }

                    isRun[handle.idx] = false;
                    if (FTPUPMODE != "U")
                    {
                        FTPUPMODE = "U";
                    }
                    isRun[handle.idx] = false;
                    return;
                }
                else if (M_Mode == handle.idx.ToString())
                {
                    // A stop aimed at this camera alone: M_Mode is reset to empty so other cameras
                    // keep running. Unlike the P branch, the writer is disposed only with an open
                    // clip, and the rename below runs whenever the P_ file exists.
                    handle.vi.Release();
                    handle.vi.Dispose();
                    subtractor.Dispose();

                    if (NowRec == "R" || NowRec == "W")
                    {
                        writer.Dispose();
                        IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    }
                    handle.p.Image = Image.FromFile("NoVideo.JPG");
                    TXT_ADD((handle.idx + 1).ToString() + "카메라 녹화를 중지합니다.");

                    M_Mode = "";
                    if (File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");

                    if (FTPUPMODE != "U")
                    {
                        FTPUPMODE = "U";
                    }
                    isRun[handle.idx] = false;
                    return;
                }

                try
                {
                    handle.vi.Read(frame);
                    // An empty frame is treated as a lost camera and runs the same shutdown as a
                    // stop, also clearing M_Mode if it was aimed at this camera.
                    if (frame.Empty())
                    {
                        handle.vi.Release();
                        handle.vi.Dispose();
                        subtractor.Dispose();

                        if (NowRec == "R" || NowRec == "W")
                        {
                            writer.Dispose();
                            IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                            IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                            IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        }
                        handle.p.Image = Image.FromFile("NoVideo.JPG");
                        TXT_ADD((handle.idx + 1).ToString() + "카메라 녹화를 중지합니다.");

                        if (M_Mode == handle.idx.ToString()) M_Mode = "";
                        if (File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");
                        if (FTPUPMODE != "U")
                        {
                            FTPUPMODE = "U";
                        }

                        isRun[handle.idx] = false;
                        return;
                    }

                    // det receives the match score map; using disposes it at the end of each pass.
                    using (Mat det = new Mat())
                    {
                        frame.CopyTo(bg_mask);

                        OpenCvSharp.Point minLoc, maxLoc;
                        Double minVal = 0, maxVal = 0, similarity = 0;

                        OpenCvSharp.Rect matchRect = new OpenCvSharp.Rect(0, 0, 0, 0);
                        OpenCvSharp.Rect normalRect = new OpenCvSharp.Rect(0, 0, 0, 0);
                        OpenCvSharp.Rect sizebox = new OpenCvSharp.Rect(0, 0, 0, 0);

                        // Normalised correlation gives scores from -1 to 1, and maxVal is the best
                        // match of MCT anywhere inside R0.
                        Cv2.MatchTemplate(handle.MCT, frame[R0], det, TemplateMatchModes.CCoeffNormed);
                        Cv2.MinMaxLoc(det, out minVal, out maxVal, out minLoc, out maxLoc);


                        matchRect.X = maxLoc.X;
                        matchRect.Y = maxLoc.Y;
                        matchRect.Width = handle.MCT.Width;
                        matchRect.Height = handle.MCT.Height;

                        normalRect = matchRect;

                        // A score under 0.7 counts as the template being absent.
                        if (maxVal < 0.7)
                        {
                            // Template gone while paused: NowRec becomes empty, so the block after
                            // the try opens a new clip on this same pass.
                            if (NowRec == "P")
                            {
                                NowRec = "";
                                _orderno = "";
                                writer = new VideoWriter();
                            }
                            else if (NowRec == "W")
                            {
                                // Template gone within 10 s of entering W: the clip is closed with
                                // Connect N, TIME and end time, and renamed; NowRec becomes empty,
                                // so a new clip opens later on this pass.
                                writer.Dispose();
                                IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                IniFile._iniWrite("SET", "TIME", ((System.Environment.TickCount - recStartTick) / 1000).ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                if (InvoiceNum.Length > 0 && File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");

                                NowRec = "";
                                _orderno = "";
                                writer = new VideoWriter();
                            }
                        }
                        else
                        {
                            //record
                            isReadingInvoice = true;
                            // While the template matches, the data-scan count and mode are
                            // cleared, which hides the list overlay drawn further down.
                            BSCNT = 0;
                            BSMODE = "";

                            // W turns into P once the template has stayed matched for 10 s; the
                            // clip closes, and while the template keeps matching no clip is open.
                            if (NowRec == "W")
                            {
                                if (movingChkDts.AddSeconds(10) < DateTime.Now)
                                {
                                    writer.Dispose();
                                    IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                    IniFile._iniWrite("SET", "TIME", ((System.Environment.TickCount - recStartTick) / 1000).ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                    IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                    IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");

                                    if (InvoiceNum.Length > 0 && File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");
                                    NowRec = "P";
                                }
                            }
                            else if (NowRec == "R")
                            {
                                // The first match during recording starts the 10-second W window;
                                // frames keep being written meanwhile.
                                movingChkDts = DateTime.Now;
                                NowRec = "W";
                            }
                            else
                            {
                                // From empty or P a match goes straight to P, so no clip is opened
                                // while the template is visible.
                                NowRec = "P";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the read, match or state steps stops this camera, logging
                    // the message and closing an open clip the same way as a stop.
                    TXT_ADD((handle.idx + 1).ToString() + "카메라 에러 : " + ex.Message);
                    handle.vi.Release();
                    handle.vi.Dispose();
                    subtractor.Dispose();
                    writer.Dispose();

                    handle.p.Image = Image.FromFile("NoVideo.JPG");
                    TXT_ADD((handle.idx + 1).ToString() + "카메라 녹화를 중지합니다.");
                    if (M_Mode == handle.idx.ToString()) M_Mode = "";

                    if (NowRec == "R" || NowRec == "W")
                    {
                        IniFile._iniWrite("SET", "Connect", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        if (File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");
                    }
                    if (FTPUPMODE != "U")
                    {
                        FTPUPMODE = "U";
                    }


                    isRun[handle.idx] = false;
                    return;
                }

                // Opens a clip sized from the frame actually read, at 6 fps with DIVX, and writes
                // its starting keys: REC R, Connect E, the Box value, start time, TransNoRead Y,
                // MoveTime 0, the current WaitTime, courier code, an empty TransNo and the box
                // coordinates.
                if (NowRec == "")
                {
                    OpenCvSharp.Size Sz;
                    Sz.Width = frame.Width;
                    Sz.Height = frame.Height;
                    InvoiceNum = "C" + handle.idx.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    writer.Open(Path.Combine(Application.StartupPath, "VOD", InvoiceNum + ".avi"), FourCC.DIVX, 6, Sz);
                    IniFile._iniWrite("SET", "REC", "R", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "Connect", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "invoice_location", handle.Box.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "rec_start_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "TransNoRead", "Y", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "MoveTime", "0", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "WaitTime", ticWaitTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "CourierCode", handle.courierCode, Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "TransNo", "", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    IniFile._iniWrite("SET", "BOXXY", R0.X.ToString() + "," + R0.Y.ToString() + "," + R0.Width.ToString() + "," + R0.Height.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");

                    ConNum = InvoiceNum;
                    NowRec = "R";
                    recStartTick = System.Environment.TickCount;
                    TimeOffset = 0;
                    ticMoveTime = 0;
                    // SNO for this camera is cleared so recognition can start again and no number
                    // from an earlier clip is checked into this one.
                    SNO[handle.idx] = "";

                }
                else if (NowRec == "R")
                {
                    //10 minute breack
                    if ((System.Environment.TickCount - recStartTick) / 1000 > 600)
                    {
                        // Rollover after more than 600 whole seconds, that is from 601000 ms on:
                        // the old clip closes with Connect Y instead of N, and the new one carries
                        // the old name in FNM.
                        writer.Dispose();

                        // TransNo is not written into the new clip until the template matches
                        // again.
                        isReadingInvoice = false;

                        IniFile._iniWrite("SET", "Connect", "Y", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "TIME", ((System.Environment.TickCount - recStartTick) / 1000).ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "REC", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        if (InvoiceNum.Length > 0 && File.Exists(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI")) File.Move(Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI", Application.StartupPath + @"\VOD\" + InvoiceNum + ".INI");



                        // The new clip opens on this same pass, so this frame goes into the new
                        // file.
                        writer = new VideoWriter();

                        OpenCvSharp.Size Sz;
                        Sz.Width = frame.Width;
                        Sz.Height = frame.Height;
                        InvoiceNum = "C" + handle.idx.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                        writer.Open(Path.Combine(Application.StartupPath, "VOD", InvoiceNum + ".avi"), FourCC.DIVX, 6, Sz);
                        IniFile._iniWrite("SET", "REC", "R", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "Connect", "E", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "invoice_location", handle.Box.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "FNM", ConNum, Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "rec_start_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "TransNoRead", "Y", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "MoveTime", "0", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "WaitTime", ticWaitTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "CourierCode", handle.courierCode, Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "TransNo", "", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        IniFile._iniWrite("SET", "BOXXY", R0.X.ToString() + "," + R0.Y.ToString() + "," + R0.Width.ToString() + "," + R0.Height.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");


                        ConNum = InvoiceNum;
                        NowRec = "R";
                        recStartTick = System.Environment.TickCount;
                        ticMoveTime = 0;
                        SNO[handle.idx] = "";

                        _orderno = "";
                    }
                    else   //TIME 누적
                    {
                        // TIME is rewritten every recording pass so the INI holds the elapsed
                        // whole seconds; W passes skip it, and the W close writes the final value.
                        IniFile._iniWrite("SET", "TIME", ((System.Environment.TickCount - recStartTick) / 1000).ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    }
                }

                    // Counts moving blobs on this pass.
                    int _chkresizecount = 0;

                // Background subtraction runs on a quarter-size copy, 480x270 for a 1920x1080
                // frame, which overwrites bg_mask.
                OpenCvSharp.Cv2.Resize(frame, bg_mask, new OpenCvSharp.Size(frame.Width / 4, frame.Height / 4), 0, 0, InterpolationFlags.Linear);

                Mat mMat = new Mat();
                Mat fgMask = new Mat();
                Mat fgMaskBGR = new Mat();


                // Learning rate -1 lets MOG2 pick its own rate from the history length.
                subtractor.Apply(bg_mask, fgMask, -1);
                // The mask is widened to four channels, eroded with a 3x3 square to strip specks
                // thinner than three pixels, then reduced back to one channel for labelling.
                Cv2.CvtColor(fgMask, fgMaskBGR, ColorConversionCodes.GRAY2BGRA);

                OpenCvSharp.Mat erode_kernel = OpenCvSharp.Cv2.GetStructuringElement(OpenCvSharp.MorphShapes.Rect, new OpenCvSharp.Size(3, 3));
                Cv2.Erode(fgMaskBGR, fgMaskBGR, erode_kernel);

                fgMaskBGR.CopyTo(mMat);


                Mat img_color = new Mat();
                Cv2.CvtColor(mMat, img_color, OpenCvSharp.ColorConversionCodes.BGR2GRAY);

                Mat label = new Mat();
                Mat stat = new Mat();
                Mat center = new Mat();

                // Labels 8-connected groups of nonzero pixels; with detectShadows on, the grey
                // shadow pixels MOG2 marks are nonzero too and join the blobs.
                int n_labels = Cv2.ConnectedComponentsWithStats(img_color, label, stat, center, PixelConnectivity.Connectivity8, MatType.CV_32S);

                bg_mask.CopyTo(img_color);
                // Label 0 is the background, so the loop starts at 1; column 4 of each stat row is
                // the pixel area.
                for (int jj = 1; jj < n_labels; jj++) //index = label
                {
                    int area = stat.At<int>(jj, 4);
                    int positionX = stat.At<int>(jj, 0);
                    int positionY = stat.At<int>(jj, 1);
                    int width = stat.At<int>(jj, 2);
                    int height = stat.At<int>(jj, 3);
                    // More than 80 pixels at quarter scale, about 1280 at full size, counts as
                    // motion.
                    if (area > 80)
                    {
                        _chkresizecount++;
                    }
                }
                mMat.Dispose(); fgMask.Dispose(); fgMaskBGR.Dispose(); erode_kernel.Dispose();
                img_color.Dispose(); label.Dispose(); stat.Dispose(); center.Dispose();

                // Move and wait timing, one edge per pass. Example at 167 ms per pass: motion at
                // t=1000, 1167 and 1334 sets ticOld to 1000, then adds 167 twice, so ticMoveTime =
                // 334; a still pass at 1501 gives WaitTime 167 and ends the moving state, and
                // another at 1668 gives 334 because ticOld stays at 1334.
                if (isMoveTime == false && _chkresizecount > 0)
                {
                    ticOld = Environment.TickCount;

                    isMoveTime = true;
                }
                else if (isMoveTime == false && _chkresizecount == 0)
                {
                    // Until the first motion ticOld is 0, so WaitTime here is the raw TickCount.
                    ticWaitTime = Environment.TickCount - ticOld;

                    if (NowRec == "R") IniFile._iniWrite("SET", "WaitTime", ticWaitTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");

                }
                else if (isMoveTime == true && _chkresizecount > 0)
                {
                    // MoveTime is written only while NowRec is R, but W and P passes still add to
                    // ticMoveTime until the next clip resets it.
                    ticMoveTime += Environment.TickCount - ticOld;
                    ticWaitTime = 0;

                    if (NowRec == "R") IniFile._iniWrite("SET", "MoveTime", ticMoveTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                    if (NowRec == "R") IniFile._iniWrite("SET", "WaitTime", ticWaitTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");

                    ticOld = Environment.TickCount;
                }
                else if (isMoveTime == true && _chkresizecount == 0)
                {
                    ticWaitTime = Environment.TickCount - ticOld;

                    if (NowRec == "R") IniFile._iniWrite("SET", "WaitTime", ticWaitTime.ToString(), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");

                    isMoveTime = false;
                }

                // The preview is drawn with GDI+ on a Bitmap made from the frame, and the Bitmap
                // is disposed when this block ends.
                using (System.Drawing.Bitmap Dimg = BitmapConverter.ToBitmap(frame))
                {
                    using (Graphics gra = Graphics.FromImage(Dimg))
                    {

                        newLoc.X = 1;
                        newLoc.Y = 1;

                        System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 70, System.Drawing.FontStyle.Bold);
                        System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);

                        // Status line: time, the 0-5 frame counter, frame size, camera number from
                        // 1, and ticMoveTime in whole seconds.
                        string tmpstring = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + Valuechk.ToString() + "  " + frame.Width.ToString() + " * " + frame.Height.ToString() + "    " + (handle.idx + 1).ToString() + "    " + ((int)(ticMoveTime * 0.001)).ToString();

                        gra.DrawString(tmpstring, drawFont, drawBrush, newLoc);

                        newLoc.X = 1;
                        newLoc.Y = 100;
                        if (NowRec == "R")
                        {
                            drawBrush.Color = System.Drawing.Color.Red;
                            gra.DrawString("● 녹화중", drawFont, drawBrush, newLoc);
                        }

                        // With recognition ticked, a copy of R0 goes to a new VideoView thread
                        // once per six-pass cycle, and only while no number waits in SNO for this
                        // camera; unticked, SNO is cleared every pass.
                        if (cRecog[handle.idx].Checked)
                        {
                            if (Valuechk == 5 && SNO[handle.idx] == "")
                            {
                                BSMODE = "";
                                BSCNT = 0;

                                vid_View V1;
                                V1 = new vid_View();
                                frame[R0].CopyTo(frame2);
                                V1.LoadImg = frame2;
                                // Camera number from 1 followed by a 17-digit timestamp down to
                                // milliseconds.
                                V1.vid = (handle.idx + 1).ToString() + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                V1.BR = "R";
                                System.Threading.Thread sbview = new System.Threading.Thread(VideoView);
                                sbview.IsBackground = true;
                                sbview.Start(V1);
                            }
                        }
                        else SNO[handle.idx] = "";

                        // Drawn with OpenCV into frame, which is the Mat passed to the writer
                        // below.
                        Cv2.PutText(frame, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), new OpenCvSharp.Point(1,25), HersheyFonts.HersheySimplex, 1, OpenCvSharp.Scalar.Blue, 5);


                        // Frames are written in R and W, and rec_end_dts moves forward with each
                        // one, so the INI holds the time of the last written frame.
                        if (NowRec == "R" || NowRec == "W")
                        {
                            writer.Write(frame);
                            IniFile._iniWrite("SET", "rec_end_dts", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                        }
                        // Numbers are checked only while recording. A valid number is kept in
                        // _orderno on first sight; because SNO is not cleared, the next pass sees
                        // it again and confirms it, while a different valid number replaces
                        // _orderno and must in turn be seen twice.
                        if (SNO[handle.idx] != "" && NowRec =="R")
                        {
                            if (TransNo_Check(SNO[handle.idx], handle.CHKMode))
                            {
                                if (_orderno == "")
                                {
                                    _orderno = SNO[handle.idx];
                                }
                                else if (_orderno == SNO[handle.idx])
                                {
                                    // Confirmed: the box turns green, TransNoRead becomes N, and
                                    // TransNo is written if the template has matched since start
                                    // or the last rollover; these writes repeat every pass while
                                    // SNO holds the number.
                                    pen = new Pen(Color.Green, 40f);
                                    if (NowRec == "R") IniFile._iniWrite("SET", "TransNoRead", "N", Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                    if (isReadingInvoice)  IniFile._iniWrite("SET", "TransNo", SNO[handle.idx], Application.StartupPath + @"\VOD\P_" + InvoiceNum + ".INI");
                                    // BSMODE L guards the launch, so CheckDataLoad starts once per
                                    // number until BSMODE is cleared again, for example when the
                                    // template matches.
                                    if (Account.DataScanMode == "Y" && BSMODE == "")
                                    {
                                        BSMODE = "L";
                                        System.Threading.Thread sbView2 = new System.Threading.Thread(CheckDataLoad);
                                        sbView2.IsBackground = true;
                                        sbView2.Start(_orderno);
                                    }
                                }
                                else
                                {
                                    _orderno = SNO[handle.idx];
                                }
                            }
                            else
                            {
                                // A number TransNo_Check rejects is dropped, which lets
                                // recognition start again on the next cycle.
                                pen = new Pen(Color.Yellow, 40f);
                                SNO[handle.idx] = "";
                            }
                        }
                        else
                        {
                            if (NowRec == "R")
                            {
                                pen = new Pen(Color.Red, 40f);
                            }
                            else
                            {
                                pen = new Pen(Color.White, 40f);
                            }
                        }

                        gra.DrawRectangle(pen, R0.X, R0.Y, R0.Width, R0.Height);

                        // Data-scan list, shown only while BSMODE is R: each BSDATA row prints
                        // ReSEQ/SEQ and NM, red when CHK is false, yellow when SEQ is above ReSEQ,
                        // blue otherwise.
                        if (Account.DataScanMode == "Y" && BSMODE == "R" && BSCNT > 0)
                        {
                            System.Drawing.Font drawFont2 = new System.Drawing.Font("Arial", 50, System.Drawing.FontStyle.Bold);
                            System.Drawing.SolidBrush drawBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);

                            for (int cnt = 0; cnt < BSCNT; cnt++)
                            {
                                if (BSDATA[cnt].CHK)
                                {
                                    if (BSDATA[cnt].SEQ > BSDATA[cnt].ReSEQ)
                                    {
                                        drawBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Yellow);
                                    }
                                    else
                                    {
                                        drawBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
                                    }
                                }
                                else
                                {
                                    drawBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                                }

                                newLoc.X = 50;
                                // Rows are 70 px apart from y 270, below the two status lines at y
                                // 1 and 100.
                                newLoc.Y = 70 * (cnt + 1) + 200;
                                string bsString = BSDATA[cnt].ReSEQ.ToString() + "/" + BSDATA[cnt].SEQ.ToString() + "  " + BSDATA[cnt].NM;
                                gra.DrawString(bsString, drawFont2, drawBrush2, newLoc);
                            }

                            // Error flash: on even BSERRCNT the whole image gets a translucent
                            // fill, red for BSERR 1 and yellow for 2, and the count rises each
                            // pass until it passes 10 and BSERR is cleared. From a count of 0 this
                            // fills passes 0, 2, 4, 6, 8 and 10, then clears on the pass where the
                            // count is 11.
                            if (chkcolor.Checked && BSERR != "")
                            {
                                if (BSERRCNT % 2 == 0 && BSERR == "1")
                                {
                                    System.Drawing.Brush errBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(120, 255, 0, 0));
                                    gra.FillRectangle(errBrush, new System.Drawing.Rectangle(1, 1, Dimg.Width - 2, Dimg.Height - 2));
                                }
                                if (BSERRCNT % 2 == 0 && BSERR == "2")
                                {
                                    System.Drawing.Brush warnBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(120, 255, 255, 0));
                                    gra.FillRectangle(warnBrush, new System.Drawing.Rectangle(1, 1, Dimg.Width - 2, Dimg.Height - 2));
                                }
                                if (BSERRCNT > 10) BSERR = "";
                                else BSERRCNT++;
                            }
                        }
                        drawFont.Dispose(); drawBrush.Dispose();
                    }

                    // The preview refreshes on even counter values, three of every six passes,
                    // unless isDefaultView is false, in which case it refreshes every pass.
                    if (Valuechk % 2 == 0 || ! isDefaultView)
                    {
                        // Invoke runs on the UI thread and waits for it, so Dimg is still
                        // undisposed while it is scaled to a quarter-size copy; the old preview
                        // image is disposed before being replaced.
                        Invoke(new MethodInvoker(() =>
                        {
                            if (handle.p.Image != null) handle.p.Image.Dispose();
                            int wx = Dimg.Width / 4;
                            int wy = Dimg.Height / 4;
                            System.Drawing.Size S1 = new System.Drawing.Size(wx, wy);
                            System.Drawing.Bitmap Dimg2 = new System.Drawing.Bitmap(Dimg, S1);
                            handle.p.Image = Dimg2;

                        }));
                    }

                    Application.DoEvents();
                    Valuechk++;

                    // This waits out the rest of the 167 ms budget, and an overrun still waits 1
                    // ms (WaitKey(0) would wait for a key for good).
                    int tmp = _tickcount - (Environment.TickCount - ttime);
                    if (tmp < 1) tmp = 1;
                    TimeOffset += Environment.TickCount - ttime;

                    OpenCvSharp.Cv2.WaitKey(tmp);
                }
            }
        }
    }
}
