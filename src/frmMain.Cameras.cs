/*
 * Runs the camera side of the main form: up to four slots each pair a capture device with a
 * courier, load that device's saved settings from CAMSet.ini, and start a background recognition
 * thread that gets the slot's controls and settings. The global buttons, the per-slot buttons and
 * the camera combo boxes drive start and stop. They share the per-slot arrays (CAMNM, CAMID, SNO,
 * isRun and the control arrays) and the M_Mode string; stopping all slots sets M_Mode to "P" and
 * waits for every isRun flag to clear. Barcode reading stores decoded text in SNO, and
 * TransNo_Check validates numbers against a numbered check mode. A timer starts SFTP upload
 * threads once a connection probe has picked a working server, and slot and option choices are
 * written to Config.ini when the form closes.
 */
using AccusoftBarcodeXpress7;
using DirectShowLib;
using MetroFramework.Controls;
using Newtonsoft.Json;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using static WebCam.frmCameraSetting;
using Renci.SshNet;
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace WebCam
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reads barcodes from the frame in vid.LoadImg and writes the first decoded value into SNO
        /// for the slot named by vid.vid; nothing happens unless vid.BR is "R".
        /// </summary>
        void VideoView(object obj)
        {
            vid_View vid = (vid_View)obj;
            string ROTATE_DEGREES = "";

            // The slot index comes from the first character of vid.vid, counted from one: a vid
            // starting with "3" gives index 2. A first character that is not a digit makes
            // int.Parse throw.
            int VODIDX = int.Parse(vid.vid.Substring(0, 1)) - 1;

            if (vid.BR == "R")
            {
                if (ROTATE_DEGREES == "R")
                    Cv2.Rotate(vid.LoadImg, vid.LoadImg, RotateFlags.Rotate90Clockwise);


                // The decoder runs on the UI thread through Invoke, which blocks this thread until
                // the delegate finishes, so SNO is already set when the temporary file is deleted
                // below.
                this.Invoke(new MethodInvoker(() =>
                {
                    BarcodeXpress objBarcodeXpress = new BarcodeXpress();
                    objBarcodeXpress.BarcodeType = 0;
                    // The Mat is converted to a Bitmap and then to an IPictureDisp for the
                    // decoder; the Bitmap is disposed as soon as analysis returns.
                    Bitmap bmpImage = BitmapConverter.ToBitmap(vid.LoadImg);
                    
                    objBarcodeXpress.AnalyzeIPicture(IconConverter.GetIPictureDispFromImage(bmpImage));
                    bmpImage.Dispose();
                    if (objBarcodeXpress.NumBarcodes > 0)
                    {
                        // Both branches store the result and break, so only the barcode at index 0
                        // reaches SNO, whatever its length.
                        for (short i = 0; i < objBarcodeXpress.NumBarcodes; i++)
                        {
                            objBarcodeXpress.GetBarcode(i);
                            SNO[VODIDX] = "";
                            if (objBarcodeXpress.BarcodeResult.Length >= 10)
                            {
                                SNO[VODIDX] = objBarcodeXpress.BarcodeResult;
                                break;
                            }
                            else
                            {
                                SNO[VODIDX] = objBarcodeXpress.BarcodeResult;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // When no barcode is found in the frame, the slot's value is set to an
                        // empty string.
                        SNO[VODIDX] = "";
                    }
                }));
                // Removes this slot's temporary image file; File.Delete does not throw when the
                // file is absent.
                File.Delete("TMP" + vid.vid + ".bmp");
            }
        }
        /// <summary>
        /// Returns true when Str is a digit-only number that fits Mode's length and check-digit
        /// rule. Modes 1 to 3 compare a prefix taken mod 7 with the last digit, mode 4 needs
        /// exactly 13 digits, and any other mode accepts 10 to 13 digits.
        /// </summary>
        bool TransNo_Check(string Str, int Mode)
        {
            bool result = false;

            // Strings that are not plain digits (no sign, point or separator) are rejected before
            // any length or check-digit test.
            if (long.TryParse(Str, System.Globalization.NumberStyles.None, null, out _) == false)
                return false;

            switch (Mode)
            {
                // Mode 1 accepts two forms. With 10 digits, the first nine mod 7 must equal the
                // tenth: "1234567891" passes because 123456789 mod 7 is 1. With 12 digits, digits
                // 3 to 11 form the number and its remainder must equal digit 12.
                case 1:
                    if (Str.Length == 12)
                    {
                        // A remainder is always 0 to 6, so in modes 1 to 3 a last digit of 7, 8 or
                        // 9 never matches.
                        if ((long.Parse(Str.Substring(2, 9)) % 7).ToString() == Str.Substring(11, 1))
                            result = true;
                    }
                    if (Str.Length == 10)
                    {
                        if ((long.Parse(Str.Substring(0, 9)) % 7).ToString() == Str.Substring(9, 1))
                            result = true;
                    }
                    break;
                // Mode 2 takes the first eleven digits as one number; that number mod 7 must equal
                // the twelfth digit.
                case 2:
                    if (Str.Length == 12)
                    {
                        if ((long.Parse(Str.Substring(0, 11)) % 7).ToString() == Str.Substring(11, 1))
                            result = true;
                    }
                    break;
                // Mode 3 takes the first ten digits as one number; that number mod 7 must equal
                // the eleventh digit.
                case 3:
                    if (Str.Length == 11)
                    {
                        if ((long.Parse(Str.Substring(0, 10)) % 7).ToString() == Str.Substring(10, 1))
                            result = true;
                    }
                    break;
                // Mode 4 checks length only: any 13-digit string passes.
                case 4:
                    if (Str.Length == 13)
                    {
                        result = true;
                    }
                    break;
                // Modes without a rule of their own, 0 included, require only 10 to 13 digits.
                default:
                    if (Str.Length >= 10 && Str.Length <= 13)
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Puts img into PIC1; the picture box keeps the reference, so img must stay alive while it
        /// is shown.
        /// </summary>
        void PIC_VIEW(Bitmap img)
        {
            PIC1.Image = img;

        }
        /// <summary>
        /// Starts every slot that has a camera selected, after checking that each such slot also
        /// has a courier; with an expired account it only runs the service check and may open the
        /// returned link.
        /// </summary>
        private void butS_Click(object sender, EventArgs e)
        {
            if (!Account.expired)
            {
                // Validation pass: the first slot with a camera but no courier shows a prompt,
                // opens that courier list and returns before any state changes.
                for (int i = 0; i < 4; i++)
                {
                    if (cboVDNM[i].Text != "")
                    {
                        if (cboCourier[i].Text == "")
                        {
                            MessageBox.Show("택배사를 선택해 주세요.");
                            cboCourier[i].DroppedDown = true;
                            return;
                        }
                    }
                }
                #region designer
                // Start and settings are locked and stop is unlocked before any slot starts; the
                // block below puts them back if no slot started.
                butS.Enabled = false;
                butSettings.Enabled = false;
                butE.Enabled = true;
                SetButtonEnableStyle(butS, false);
                SetButtonEnableStyle(butE, true);
                SetButtonEnableStyle(butSettings, false);
                #endregion

                M_Mode = "";
                bool chk = false;
                // cnt counts the slots handed to SetStart, and cnt2 keeps the last of them for the
                // layout choice.
                int cnt = 0, cnt2 = -1;
                for (int i = 0; i < 4; i++)
                {
                    if (cboVDNM[i].Text != "")
                    {
                        // Loads the chosen camera's saved settings into the slot's controls before
                        // starting.
                        CamSetLaod(i, cboVDNM[i]);
                        // CamSetLaod clears a slot whose camera has no saved settings; it stays idle.
                        if (CAMNM[i] == "") continue;
                        // Forces recording on for every started camera, overriding the VCHK value
                        // CamSetLaod just loaded. SetStart marks the slot running once its worker
                        // starts.
                        c[i].Checked = true;
                        SetStart(i, c[i].Checked);
                        chk = true; cnt++; cnt2 = i;
                    }
                    else
                        isRun[i] = false;
                    // While running, every slot's camera and courier lists are locked, empty slots
                    // included.
                    cboVDNM[i].Enabled = false;
                    cboCourier[i].Enabled = false;
                }
                // When exactly one slot was started, the layout goes to that slot; otherwise the
                // default grid is used.
                if (cnt == 1)
                    FillTableLayout(cnt2);
                else
                    DefaultTableLayout();
                // No slot started: the idle state of the buttons and lists is restored.
                if (!chk)
                {
                    #region designer
                    butS.Enabled = true;
                    butSettings.Enabled = true;
                    butE.Enabled = false;
                    SetButtonEnableStyle(butS, true);
                    SetButtonEnableStyle(butE, false);
                    SetButtonEnableStyle(butSettings, true);
                    for (int i = 0; i < 4; i++)
                    {
                        cboVDNM[i].Enabled = true;
                        cboCourier[i].Enabled = true;
                    }
                    #endregion
                }
            }
            else
            {
                string sMessage = "";
                // Expired account: ServiceCheck fills sMessage, and choosing OK in the dialog
                // opens SCHK.goto_url when it is not empty.
                if (!ServiceCheck(ref sMessage))
                {
                    var result = MessageBox.Show(sMessage, "서비스", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK)
                    {
                        if (Account.SCHK.goto_url.Length > 0)
                            System.Diagnostics.Process.Start(Account.SCHK.goto_url);
                    }
                }
            }
        }

        /// <summary>
        /// Stops all slots: sets M_Mode to "P", waits until all four isRun flags are false, then
        /// restores the idle UI.
        /// </summary>
        private void butE_Click(object sender, EventArgs e)
        {
            M_Mode = "P";
            // Busy wait on the UI thread, pausing through Cv2.WaitKey(100) on each pass. Nothing
            // in this method clears isRun, so the loop ends only when other code does.
            // Application.DoEvents keeps the message loop running meanwhile, so Invoke calls from
            // other threads, such as the one in VideoView, can still complete.
            while (isRun[0] || isRun[1] || isRun[2] || isRun[3])
            {
                Cv2.WaitKey(100);
                Application.DoEvents();
            }

            // Clears the stop value once every slot has ended.
            M_Mode = "";
            #region designer
            butS.Enabled = true;
            butSettings.Enabled = true;
            butE.Enabled = false;
            SetButtonEnableStyle(butS, true);
            SetButtonEnableStyle(butE, false);
            SetButtonEnableStyle(butSettings, true);
            // Every slot returns to idle: its lists and check boxes are unlocked and its button
            // shows the start label again.
            for (int i = 0; i < 4; i++)
            {
                cboVDNM[i].Enabled = true;
                cboCourier[i].Enabled = true;
                chkA[i].Enabled = true;
                c[i].Enabled = true;
                butSub[i].Text = "시작";
            }
            #endregion
        }

        /// <summary>
        /// Saves the slot and option choices when the form closes.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveINI();
        }

        /// <summary>
        /// Writes each slot's camera serial number and courier name to Config.ini under sections
        /// "0" to "3", plus the BarScan voice and color flags as "1" or "0".
        /// </summary>
        private void SaveINI()
        {
            // An empty or "(NONE)" selection writes an empty value. Otherwise the combo text is
            // looked up in dicDevice and the device's serial number is stored, not its display
            // name.
            IniFile._iniWrite("0", "CAMNM", cboVDNM1.Text != "(NONE)" && cboVDNM1.Text != "" ? dicDevice[cboVDNM1.Text].SerialNumber : "", Application.StartupPath + "\\Config.ini");
            // SetStart treats courier index 0 as no choice, so SelectedIndex − 1 is the
            // Account.COUS index: selecting index 3 writes COUS[2].COURIER_NAME.
            IniFile._iniWrite("0", "COURIER", cboCourier1.Text != "(NONE)" && cboCourier1.Text != "" ? Account.COUS[cboCourier1.SelectedIndex - 1].COURIER_NAME : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("1", "CAMNM", cboVDNM2.Text != "(NONE)" && cboVDNM2.Text != "" ? dicDevice[cboVDNM2.Text].SerialNumber : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("1", "COURIER", cboCourier2.Text != "(NONE)" && cboCourier2.Text != "" ? Account.COUS[cboCourier2.SelectedIndex - 1].COURIER_NAME : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("2", "CAMNM", cboVDNM3.Text != "(NONE)" && cboVDNM3.Text != "" ? dicDevice[cboVDNM3.Text].SerialNumber : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("2", "COURIER", cboCourier3.Text != "(NONE)" && cboCourier3.Text != "" ? Account.COUS[cboCourier3.SelectedIndex - 1].COURIER_NAME : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("3", "CAMNM", cboVDNM4.Text != "(NONE)" && cboVDNM4.Text != "" ? dicDevice[cboVDNM4.Text].SerialNumber : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("3", "COURIER", cboCourier4.Text != "(NONE)" && cboCourier4.Text != "" ? Account.COUS[cboCourier4.SelectedIndex - 1].COURIER_NAME : "", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("BarScan", "Voice", chkvoice.Checked ? "1" : "0", Application.StartupPath + "\\Config.ini");
            IniFile._iniWrite("BarScan", "Color", chkcolor.Checked ? "1" : "0", Application.StartupPath + "\\Config.ini");
        }

        private void butEXIT_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Per-slot button: locks global start and unlocks stop, then passes true to SetStart.
        /// SetStart starts slot 0 only when the slot button shows the start label; otherwise it
        /// returns the slot to idle and re-enables global start.
        /// </summary>
        private void butS1_Click(object sender, EventArgs e)
        {
            butS.Enabled = false;
            butE.Enabled = true;
            SetStart(0, true);
        }

        /// <summary>
        /// Same as butS1_Click, for slot 1.
        /// </summary>
        private void butS2_Click(object sender, EventArgs e)
        {
            butS.Enabled = false;
            butE.Enabled = true;
            SetStart(1, true);
        }

        /// <summary>
        /// Same as butS1_Click, for slot 2.
        /// </summary>
        private void butS3_Click(object sender, EventArgs e)
        {
            butS.Enabled = false;
            butE.Enabled = true;
            SetStart(2, true);
        }

        /// <summary>
        /// Same as butS1_Click, for slot 3.
        /// </summary>
        private void butS4_Click(object sender, EventArgs e)
        {
            butS.Enabled = false;
            butE.Enabled = true;
            SetStart(3, true);
        }
        /// <summary>
        /// Launches the recognition worker for slot idx. When it is not asked to start or cannot
        /// start, it resets the slot and the global buttons to idle instead.
        /// </summary>
        private void SetStart(int idx, bool chk)
        {
            vid_class vidx = new vid_class();
            bool errChk = false;

            // Starts only when asked to, the button shows the start label and a courier is
            // chosen. Every other call falls through to the reset path below, which puts the slot
            // back to idle.
            if (chk && butSub[idx].Text == "시작" && cboCourier[idx].SelectedIndex < 1)
            {
                MessageBox.Show("택배사를 선택해 주세요.");
                cboCourier[idx].DroppedDown = true;
            }
            else if (chk && butSub[idx].Text == "시작")
            {
                // An expired account only causes the service message to be logged; the start
                // carries on.
                if (Account.expired)
                {
                    string MESSAGE = "";
                    if (!ServiceCheck(ref MESSAGE))
                    {
                        TXT_ADD(Account.SCHK.message);
                    }
                }
                // An empty or "(NONE)" size, box or codec choice falls back to the first entry of
                // its list.
                if (cboS[idx].Text.Equals("(NONE)") || cboS[idx].Text.Length == 0)
                    cboS[idx].SelectedIndex = 0;

                switch (idx)
                {
                    case 0:
                        if (cboXY1.Text.Equals("(NONE)") || cboXY1.Text.Length == 0)
                            cboXY1.SelectedIndex = 0;
                        if (cboF1.Text.Equals("(NONE)") || cboF1.Text.Length == 0)
                            cboF1.SelectedIndex = 0;
                        break;
                    case 1:
                        if (cboXY2.Text.Equals("(NONE)") || cboXY2.Text.Length == 0)
                            cboXY2.SelectedIndex = 0;
                        if (cboF2.Text.Equals("(NONE)") || cboF2.Text.Length == 0)
                            cboF2.SelectedIndex = 0;
                        break;
                    case 2:
                        if (cboXY3.Text.Equals("(NONE)") || cboXY3.Text.Length == 0)
                            cboXY3.SelectedIndex = 0;
                        if (cboF3.Text.Equals("(NONE)") || cboF3.Text.Length == 0)
                            cboF3.SelectedIndex = 0;
                        break;
                    case 3:
                        if (cboXY4.Text.Equals("(NONE)") || cboXY4.Text.Length == 0)
                            cboXY4.SelectedIndex = 0;
                        if (cboF4.Text.Equals("(NONE)") || cboF4.Text.Length == 0)
                            cboF4.SelectedIndex = 0;
                        break;

                }
                M_Mode = "";
                vidx.idx = idx;
                // vid is the camera's position in its device combo list (CAMID), not its name.
                vidx.vid = CAMID[idx];
                vidx.p = PIC[idx];
                vidx.FourCC = cboF[idx].Text;
                // Courier code and check mode come from Account.COUS at SelectedIndex − 1; the
                // first branch above guarantees SelectedIndex is at least 1 here.
                vidx.courierCode = Account.COUS[cboCourier[idx].SelectedIndex - 1].COURIER_CODE;
                vidx.CHKMode = Account.COUS[cboCourier[idx].SelectedIndex - 1].CHK_MODE;
                vidx.BOXXY = BOXXY[idx];
                int TryTmp = 0;

                // Non-numeric text in the two text boxes is replaced with "0" before the worker
                // receives the boxes.
                if (int.TryParse(txtA[idx].Text, out TryTmp) == false)
                    txtA[idx].Text = "0";
                if (int.TryParse(txtB[idx].Text, out TryTmp) == false)
                    txtB[idx].Text = "0";

                // The size must read "width*height": "1280*720" gives FrameWidth 1280 and
                // FrameHeight 720. Text without '*' starts nothing, and because errChk stays false
                // the slot falls to the reset path.
                if (cboS[idx].Text.Split('*').Length > 1)
                {
                    vidx.FrameWidth = int.Parse(cboS[idx].Text.Split('*')[0]);
                    vidx.FrameHeight = int.Parse(cboS[idx].Text.Split('*')[1]);
                    // The worker gets the slot's controls themselves rather than their current
                    // values, so it sees later changes and must reach them through the UI thread.
                    vidx.AutoFocus = chkA[idx];
                    vidx.tx = txtA[idx];
                    vidx.txB = txtB[idx];
                    vidx.Box = cboXY[idx].SelectedIndex;
                    vidx.BoxSize = cboDetectSize[idx].SelectedIndex;
                    vidx.rec = c[idx];
                    vidx.bt = butSub[idx];
                    vidx.tErr = txtErr;
                    vidx.MCT = MatchIMG[idx];

                    // The recording and autofocus boxes are locked and the button is relabelled to
                    // stop, so the next SetStart call for this slot takes the reset path.
                    c[idx].Enabled = false;
                    chkA[idx].Enabled = false;
                    butSub[idx].Text = "중지";
                    // Saves this slot's camera serial number to Config.ini before the worker
                    // starts.
                    SetSave(vidx);
                    SNO[vidx.idx] = "";
                    Thread ReT = new Thread(new ParameterizedThreadStart(RecogBarcode));
                    ReT.IsBackground = true;
                    // isRun is set before Start, so the wait in butE_Click already sees the slot
                    // as running.
                    isRun[idx] = true;
                    ReT.Start(vidx);
                    errChk = true;
                }
            }
            else
                errChk = false;

            // Reset path, reached on a missing courier, a size without '*', chk false, or a button
            // that already shows stop.
            if (!errChk)
            {
                #region designer
                butS.Enabled = true;
                butSettings.Enabled = true;
                butE.Enabled = false;
                SetButtonEnableStyle(butS, true);
                SetButtonEnableStyle(butE, false);
                SetButtonEnableStyle(butSettings, true);
                for (int i = 0; i < 4; i++)
                {
                    cboVDNM[i].Enabled = true;
                    cboCourier[i].Enabled = true;
                }

                // M_Mode receives the slot index as text, for example "2" for the third slot.
                M_Mode = idx.ToString();
                c[idx].Enabled = true;
                chkA[idx].Enabled = true;
                // Loads NoVideo.JPG from the working directory; Image.FromFile throws if the file
                // is missing.
                PIC[idx].Image = System.Drawing.Image.FromFile("NoVideo.JPG");
                butSub[idx].Text = "시작";
                #endregion
            }
        }
        /// <summary>
        /// Stores the slot's camera serial number under the slot's section; the dicDevice indexer
        /// throws if the combo text is not a known device.
        /// </summary>
        void SetSave(vid_class vidx)
        {
            IniFile._iniWrite(vidx.idx.ToString(), "CAMNM", dicDevice[cboVDNM[vidx.idx].Text].SerialNumber, Application.StartupPath + "\\Config.ini");
        }
        /// <summary>
        /// Fills slot idx's controls from the CAMSet.ini section named after the device's serial
        /// number; a non-empty AutoFocus value marks the camera as configured.
        /// </summary>
        void CamSetLaod(int idx, ComboBox CBOSET)
        {
            string autoFocus = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "AutoFocus", Application.StartupPath + "\\CAMSet.ini");
            if (autoFocus != "" && autoFocus != "(NONE)")
            {
                CAMNM[idx] = CBOSET.Text;
                // Flags are stored as text, and only the exact string "true" turns one on.
                chkA[idx].Checked = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "AutoFocus", Application.StartupPath + "\\CAMSet.ini")=="true"?true:false;
                cboF[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "FourCC", Application.StartupPath + "\\CAMSet.ini");
                txtA[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "ATX", Application.StartupPath + "\\CAMSet.ini");
                txtB[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "BTX", Application.StartupPath + "\\CAMSet.ini");
                c[idx].Checked = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "VCHK", Application.StartupPath + "\\CAMSet.ini")=="true"?true:false;
                cboS[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "Size", Application.StartupPath + "\\CAMSet.ini");
                cboXY[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "BOX", Application.StartupPath + "\\CAMSet.ini");
                cboDetectSize[idx].Text = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "BoxSize", Application.StartupPath + "\\CAMSet.ini");
                // BOXXY is kept as the raw string; SetStart passes it to the worker.
                BOXXY[idx] = IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "BOXXY", Application.StartupPath + "\\CAMSet.ini");
                // MIMG holds the path of a match image. The image is loaded in colour when the
                // file exists; otherwise an empty Mat is stored, so the slot always holds a Mat
                // object.
                if (File.Exists(IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "MIMG", Application.StartupPath + "\\CAMSet.ini")))
                    MatchIMG[idx] = new Mat(IniFile._iniGet(dicDevice[CBOSET.Text].SerialNumber, "MIMG", Application.StartupPath + "\\CAMSet.ini"), ImreadModes.Color);
                else
                    MatchIMG[idx] = new Mat();
            }
            else
            {
                // Unconfigured camera: shows a warning, blanks the combo, and clears the slot name
                // and the recording flag; butS_Click then skips the slot because CAMNM is empty.
                MessageBox.Show("카메라 설정을 진행 후 작업하세요");
                CBOSET.Text = "";
                CAMNM[idx] = "";
                c[idx].Checked = false;
            }
        }

        /// <summary>
        /// Selecting a camera records its name and list position, turns recording on by default,
        /// enables the courier list and loads the saved settings; clearing the selection empties
        /// the slot.
        /// </summary>
        private void cboVDNM1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVDNM1.Text != "")
            {
                CAMNM[0] = cboVDNM1.Text;
                CAMID[0] = cboVDNM1.SelectedIndex;
                c[0].Checked = true;
                cboCourier[0].Enabled = true;
                // CamSetLaod runs after CAMNM is set and may clear it again; in that case the
                // duplicate check below compares against an empty name.
                CamSetLaod(0, cboVDNM1);
            }
            else
            {
                CAMNM[0] = "";
                c[0].Checked = false;
                cboCourier[0].Enabled = false;
            }
            // Clears other slots that show the same camera, so a device sits in at most one slot.
            refreshCameraComboBox(0);
        }

        /// <summary>
        /// Same as the slot 0 handler, for slot 1.
        /// </summary>
        private void cboVDNM2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVDNM2.Text != "")
            {
                CAMNM[1] = cboVDNM2.Text;
                CAMID[1] = cboVDNM2.SelectedIndex;
                c[1].Checked = true;
                cboCourier[1].Enabled = true;
                CamSetLaod(1, cboVDNM2);
            }
            else
            {
                CAMNM[1] = "";
                c[1].Checked = false;
                cboCourier[1].Enabled = false;
            }
            refreshCameraComboBox(1);
        }

        /// <summary>
        /// Same as the slot 0 handler, for slot 2.
        /// </summary>
        private void cboVDNM3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVDNM3.Text != "")
            {
                CAMNM[2] = cboVDNM3.Text;
                CAMID[2] = cboVDNM3.SelectedIndex;
                c[2].Checked = true;
                cboCourier[2].Enabled = true;
                CamSetLaod(2, cboVDNM3);
            }
            else
            {
                CAMNM[2] = "";
                c[2].Checked = false;
                cboCourier[2].Enabled = false;
            }
            refreshCameraComboBox(2);
        }

        /// <summary>
        /// Same as the slot 0 handler, for slot 3.
        /// </summary>
        private void cboVDNM4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVDNM4.Text != "")
            {
                CAMNM[3] = cboVDNM4.Text;
                CAMID[3] = cboVDNM4.SelectedIndex;
                c[3].Checked = true;
                cboCourier[3].Enabled = true;
                CamSetLaod(3, cboVDNM4);
            }
            else
            {
                CAMNM[3] = "";
                c[3].Checked = false;
                cboCourier[3].Enabled = false;
            }
            refreshCameraComboBox(3);
        }

        /// <summary>
        /// Blanks the camera and courier text in every other slot whose camera text equals CAMNM of
        /// slot idxVDNM. Setting a combo's text can raise that combo's SelectedIndexChanged
        /// handler, which calls back here; isRefresh makes such nested calls return at once.
        /// </summary>
        private void refreshCameraComboBox(int idxVDNM)
        {
            if (isRefresh)
                return;
            isRefresh = true;
            string cameraNm = CAMNM[idxVDNM];
            for (int i = 0; i < 4; i++)
            {
                if (i == idxVDNM) continue;

                // Example: picking CamA for slot 0 while slot 2 shows CamA clears both the camera
                // and the courier of slot 2.
                if (cboVDNM[i].Text == cameraNm)
                {
                    cboVDNM[i].Text = "";
                    cboCourier[i].Text = "";
                }
            }
            isRefresh = false;
        }
        /// <summary>
        /// Each tick with a token and an active account starts a new background thread running
        /// VOD_FTP_UPLOAD. The catch covers only creating and starting the thread, not the upload
        /// itself.
        /// </summary>
        private void UpLoadtimer_Tick(object sender, EventArgs e)
        {
            if (Account.token == "") return;
            if (Account.expired) return;
            try
            {
                Thread Thr = new Thread(new ParameterizedThreadStart(VOD_FTP_UPLOAD));
                Thr.IsBackground = true;
                Thr.Start(null);
            }
            catch (Exception exc)
            {
                TXT_ADD(exc.Message);
            }
        }

        /// <summary>
        /// Probes the SFTP servers in Account.FLS, keeps the index of a working one in FTPIDNO,
        /// then enables the upload timer.
        /// </summary>
        void VOD_FTP_UPLOAD_INIT(object OFtp)
        {
            SftpFileTrans S = new SftpFileTrans();

            // Without a server list, the method returns before logging anything or enabling the
            // timer.
            if (Account.FLS == null) return;

            TXT_ADD("FTP 서버에 접속 시도 중입니다.");

            // Tries the server at FTPIDNO first. If that fails, it scans entries 0 to FLSCNT − 1
            // in order, and the first one that connects becomes the new FTPIDNO.
            bool connected = S.SetSFtpServerConn(Account.FLS[FTPIDNO].server_addr, Account.FLS[FTPIDNO].server_port, Account.FLS[FTPIDNO].user_id, Account.FLS[FTPIDNO].passwd);
            if (!connected)
            {
                for (int i = 0; i < Account.FLSCNT; i++)
                {
                    if (S.SetSFtpServerConn(Account.FLS[i].server_addr, Account.FLS[i].server_port, Account.FLS[i].user_id, Account.FLS[i].passwd))
                    {
                        FTPIDNO = i;
                        connected = true;
                        break;
                    }
                }
            }
            // The connection only proves the server can be reached; it is closed straight away.
            S.SetSFtpServerDisConn();

            TXT_ADD(connected ? "FTP 서버 접속이 완료되었습니다." : "FTP 서버 접속 실패. 재시도합니다");

            // The upload timer is switched on through the UI thread, since this method runs off
            // it. Each upload run tries the servers again.
            this.Invoke(new MethodInvoker(() =>
            {
                UpLoadtimer.Enabled = true;
            }));
        }
    }
}
