/*
 * Main window for a four-camera setup: each slot has its own row of controls, a device list, and
 * settings loaded from INI files. On load, frmMain_Load starts a background upload-init thread and
 * calls CONT_INIT so the per-slot arrays point at the designer controls. It then calls
 * RefreshCameraDevice to build dicDevice and the device combo boxes from the DirectShow video
 * input devices, and restores each slot's settings by matching stored serial numbers against that
 * dictionary. It then checks the service status, posts device information to the web API, and
 * exits the application if the server does not answer "pass". Finally it renames or resets
 * leftover recording parameter files. TXT_ADD lets any thread append timestamped lines to the log
 * box.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WebCam
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        Thread Thread;
        /// <summary>
        /// Arrays from here to CAMNM, plus the other per-slot arrays below, all have four elements
        /// indexed by camera slot 0-3, and CONT_INIT fills the control arrays.
        /// </summary>
        public BScanData[] BSDATA;
        public string M_Mode = "";
        public CheckBox[] chkA = new CheckBox[4];
        public ComboBox[] cboF = new ComboBox[4];
        public TextBox[] txtA = new TextBox[4];
        public TextBox[] txtB = new TextBox[4];
        public CheckBox[] c = new CheckBox[4];
        public ComboBox[] cboS = new ComboBox[4];
        public ComboBox[] cboXY = new ComboBox[4];
        public ComboBox[] cboDetectSize = new ComboBox[4];
        public PictureBox[] PIC = new PictureBox[4];
        public Button[] butSub = new Button[4];
        /// <summary>
        /// Position of the slot's selected device within its device combo box, set when a stored
        /// camera name is found among the current devices.
        /// </summary>
        public int[] CAMID = new int[4];
        /// <summary>
        /// Per-slot camera name: either a dicDevice key resolved from a stored serial number, or
        /// the raw name stored in Config.ini.
        /// </summary>
        public string[] CAMNM = new string[4];
        public Label[] lb = new Label[4];
        public ComboBox[] cboVDNM = new ComboBox[4];
        public string[] SNO = new string[4];
        public bool[] isRun = new bool[4];
        public string[] BOXXY = new string[4];
        public Mat[] MatchIMG = new Mat[4];
        private string FTPUPMODE = "";
        private int FTPIDNO = 0;
        public ComboBox[] cboCourier = new ComboBox[4];
        private string[] beforeVideoName = new string[4];
        private DateTime[] beforeVideoTime = new DateTime[4];
        public CheckBox[] cRecog = new CheckBox[4];
        /// <summary>
        /// Maps each camera display name to its serial number, vendor ID and enumeration index;
        /// duplicate device names get a numeric suffix so every key is unique.
        /// </summary>
        public Dictionary<string, CameraDeviceInfo> dicDevice = new Dictionary<string, CameraDeviceInfo>();
        private bool isDefaultView = true;
        private bool isRefresh = false;
        /// <summary>
        /// Camera settings window; when it is open, RefreshCameraDevice also refreshes it so both
        /// windows list the same devices.
        /// </summary>
        private frmCameraSetting fcs = null;
        /// <summary>
        /// Starts as the current-user root and is replaced in the constructor by a subkey under
        /// SOFTWARE; the Ver and isTest values are read from there.
        /// </summary>
        Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.CurrentUser;
        const string updaterName = "Updater.exe";
        private bool isFontFlash = false;
        /// <summary>
        /// Replaced with a development address when the registry flag isTest is "Y".
        /// </summary>
        string urlGoToService = "https://www.belmevex.co.kr/";
        private bool isCloseWarining = false;

        public string BSMODE;
        public string BSERR;
        public int BSERRCNT;

        public string barscan = "";
        public int BSCNT = 0;

        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panPic;
        private PictureBox PIC1;
        private Panel panel2;
        private Panel panel5;
        private Panel panel4;
        private Button butEXIT;
        private Button butE;
        private Button butS;
        private ComboBox cboS1;
        private CheckBox c4;
        private CheckBox c3;
        private CheckBox c2;
        private CheckBox c1;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox PIC4;
        private PictureBox PIC3;
        private PictureBox PIC2;
        private ComboBox cboS4;
        private ComboBox cboS3;
        private ComboBox cboS2;
        private ComboBox cboF1;
        private ComboBox cboF4;
        private ComboBox cboF3;
        private ComboBox cboF2;
        private CheckBox chkA1;
        private TextBox txtA4;
        private TextBox txtA3;
        private TextBox txtA2;
        private TextBox txtA1;
        private CheckBox chkA4;
        private CheckBox chkA3;
        private CheckBox chkA2;
        private TextBox txtB4;
        private TextBox txtB3;
        private TextBox txtB2;
        private TextBox txtB1;
        private Button butS4;
        private Button butS3;
        private Button butS2;
        private Button butS1;
        private ComboBox cboXY1;
        private ComboBox cboXY4;
        private ComboBox cboXY3;
        private ComboBox cboXY2;
        private Panel pan4;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Panel pan3;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label14;
        private Panel pan2;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Panel pan1;
        private Label label5;
        private Label label3;
        private Label label6;
        private Label label4;
        private Label label2;
        private PictureBox pictureBox1;
        private ProgressBar progressBar1;
        private Label lbTrans;
        private System.Windows.Forms.Timer UpLoadtimer;
        private TextBox txtErr;
        private Panel panel7;
        private Label label31;
        private MetroFramework.Controls.MetroButton butUPDATE;
        public ComboBox ddlVideoDevices;
        private Button butSettings;
        private CheckBox chk1Recog;
        private CheckBox chk2Recog;
        private CheckBox chk3Recog;
        private CheckBox chk4Recog;
        private Panel panel11;
        private Panel panel13;
        private Panel panel12;
        private System.Windows.Forms.Timer ServiceCheckTimer;
        private Label lb_Version;
        private System.Windows.Forms.Timer DeleteTimer;
        private System.Windows.Forms.Timer WaringTimer;
        private Label lb_ServiceInfo;
        private Label txtInfo;
        private Button btn_GoWeb;
        private Panel panel10;
        private PictureBox pic_WarningMark;
        private Label lb_Test;
        private ComboBox cbo_DetectSize4;
        private ComboBox cbo_DetectSize3;
        private ComboBox cbo_DetectSize2;
        private ComboBox cbo_DetectSize1;
        private Panel panel18;
        private Panel panel14;
        private Label label19;
        private ComboBox cboCourier4;
        private Panel panel9;
        private Label label28;
        private ComboBox cboVDNM4;
        private Panel panel19;
        private Label label29;
        private Panel panel20;
        private Panel panel15;
        private Label label13;
        private ComboBox cboCourier3;
        private Panel panel8;
        private Label label27;
        private ComboBox cboVDNM3;
        private Panel panel21;
        private Label label30;
        private Panel panel22;
        private Panel panel16;
        private Label label7;
        private ComboBox cboCourier2;
        private Panel panel6;
        private Label label26;
        private ComboBox cboVDNM2;
        private Panel panel23;
        private Label label32;
        private Panel panel24;
        private Panel panel17;
        private Label label1;
        private ComboBox cboCourier1;
        private Panel panel3;
        private Label label25;
        private ComboBox cboVDNM1;
        private Panel panel25;
        private Label label33;
        private Label label34;
        private CheckBox chkcolor;
        private CheckBox chkvoice;
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            InitializeComponent();
            // CreateSubKey opens the key if it exists and creates it otherwise, so later GetValue
            // calls never run against a missing key; missing values simply come back null.
            parentKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE")
                        .CreateSubKey("BelmeVex");
        }

        // ui 변수선언 초기화
        private void CONT_INIT()
        {
            // Slot i maps to the designer controls with suffix i+1. This must run before
            // RefreshCameraDevice or any loop over the arrays, because those index the arrays
            // directly and would hit null entries otherwise.
            chkA[0] = chkA1;
            cboF[0] = cboF1;
            txtA[0] = txtA1;
            txtB[0] = txtB1;
            c[0] = c1;
            cboS[0] = cboS1;
            cboXY[0] = cboXY1;
            PIC[0] = PIC1;
            butSub[0] = butS1;
            cboVDNM[0] = cboVDNM1;
            cRecog[0] = chk1Recog;
            cboDetectSize[0] = cbo_DetectSize1;
            cboCourier[0] = cboCourier1;

            chkA[1] = chkA2;
            cboF[1] = cboF2;
            txtA[1] = txtA2;
            txtB[1] = txtB2;
            c[1] = c2;
            cboS[1] = cboS2;
            cboXY[1] = cboXY2;
            PIC[1] = PIC2;
            butSub[1] = butS2;
            cboVDNM[1] = cboVDNM2;
            cRecog[1] = chk2Recog;
            cboDetectSize[1] = cbo_DetectSize2;
            cboCourier[1] = cboCourier2;

            chkA[2] = chkA3;
            cboF[2] = cboF3;
            txtA[2] = txtA3;
            txtB[2] = txtB3;
            c[2] = c3;
            cboS[2] = cboS3;
            cboXY[2] = cboXY3;
            PIC[2] = PIC3;
            butSub[2] = butS3;
            cboVDNM[2] = cboVDNM3;
            cRecog[2] = chk3Recog;
            cboDetectSize[2] = cbo_DetectSize3;
            cboCourier[2] = cboCourier3;

            chkA[3] = chkA4;
            cboF[3] = cboF4;
            txtA[3] = txtA4;
            txtB[3] = txtB4;
            c[3] = c4;
            cboS[3] = cboS4;
            cboXY[3] = cboXY4;
            PIC[3] = PIC4;
            butSub[3] = butS4;
            cboVDNM[3] = cboVDNM4;
            cRecog[3] = chk4Recog;
            cboDetectSize[3] = cbo_DetectSize4;
            cboCourier[3] = cboCourier4;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Upload initialisation runs on a background thread so it does not delay the form,
                // and being a background thread it will not keep the process alive after the
                // window closes; null is passed as its object parameter.
                Thread th_update = new Thread(VOD_FTP_UPLOAD_INIT);
                th_update.IsBackground = true;
                th_update.Start(null);
            }
            catch(Exception ce)
            {
                TXT_ADD(ce.Message);
            }
            // The header image is optional; without the file the picture box keeps its designer
            // image.
            if (File.Exists("main_top.png"))
            {
                pictureBox1.Image = System.Drawing.Image.FromFile("main_top.png");
            }
            CONT_INIT();

            FTPUPMODE = "";

            // Must follow CONT_INIT and precede the settings loop below, because that loop
            // resolves stored serial numbers through dicDevice.
            RefreshCameraDevice();

            #region  view type
            // Convert.ToString turns a missing (null) registry value into an empty string, so a
            // missing isTest counts as "not Y".
            string ver = Convert.ToString(parentKey.GetValue("Ver"));

            if (Convert.ToString(parentKey.GetValue("isTest")).Equals("Y"))
            {
                pictureBox1.Visible = false;
                lb_Test.Visible = true;

                urlGoToService = "http://wwwdev.belmevex.kr/";
            }

            lb_Version.Text = "Ver : " + ver;

            // In data-scan mode only the first slot's panel is shown, at double height, and the
            // other three collapse to zero height.
            if (Account.DataScanMode == "Y")
            {
                pan1.Height = 92;
                pan2.Height = 0; pan2.Visible = false;
                pan3.Height = 0; pan3.Visible = false;
                pan4.Height = 0; pan4.Visible = false;
            }
            else
            {
                pan1.Height = 46;
            }
            #endregion

            for (int i = 0; i < 4; i++)
            {
                // The last item is the empty entry RefreshCameraDevice appends, so each slot
                // starts with no camera selected.
                cboVDNM[i].SelectedIndex = cboVDNM[i].Items.Count - 1;
            }

            // Default size and FourCC choices; the INI loop below overwrites them through Text
            // whenever a stored value exists.
            cboS1.SelectedIndex = 4;
            cboS2.SelectedIndex = 4;
            cboS3.SelectedIndex = 4;
            cboS4.SelectedIndex = 4;

            cboF1.SelectedIndex = 1;
            cboF2.SelectedIndex = 1;
            cboF3.SelectedIndex = 1;
            cboF4.SelectedIndex = 1;

            PIC1.Image = System.Drawing.Image.FromFile("NoVideo.JPG");
            PIC2.Image = System.Drawing.Image.FromFile("NoVideo.JPG");
            PIC3.Image = System.Drawing.Image.FromFile("NoVideo.JPG");
            PIC4.Image = System.Drawing.Image.FromFile("NoVideo.JPG");

            for (int i = 0; i < 4; i++)
            {
                // The code treats "(NONE)" as the missing-value marker. When CAMSet.ini has a
                // section for the stored serial number, settings come from it. Otherwise they come
                // from the slot-numbered section of Config.ini.
                string CNM = IniFile._iniGet(i.ToString(), "CAMNM", Application.StartupPath + "\\Config.ini");
                if (IniFile._iniGet(CNM, "AutoFocus", Application.StartupPath + "\\CAMSet.ini") != "(NONE)" && CNM!="(NONE)")
                {
                    // Finds the display name whose device has this serial number. For example, a
                    // stored "ABC123" matching a device listed as "USB Camera" gives CAMNM "USB
                    // Camera". If no device matches, FirstOrDefault returns a default pair and the
                    // name is null.
                    CAMNM[i] = dicDevice.FirstOrDefault(x =>
                        x.Value.SerialNumber == CNM).Key;
                    // Only the exact string "true" checks the box; any other stored value leaves
                    // it unchecked.
                    chkA[i].Checked = (IniFile._iniGet(CNM, "AutoFocus", Application.StartupPath + "\\CAMSet.ini") == "true" ? true : false);
                    cboF[i].Text = IniFile._iniGet(CNM, "FourCC", Application.StartupPath + "\\CAMSet.ini");
                    txtA[i].Text = IniFile._iniGet(CNM, "ATX", Application.StartupPath + "\\CAMSet.ini");
                    txtB[i].Text = IniFile._iniGet(CNM, "BTX", Application.StartupPath + "\\CAMSet.ini");
                    c[i].Checked = (IniFile._iniGet(CNM, "VCHK", Application.StartupPath + "\\CAMSet.ini") == "true" ? true : false);
                    cboS[i].Text = IniFile._iniGet(CNM, "Size", Application.StartupPath + "\\CAMSet.ini");
                    cboXY[i].Text = IniFile._iniGet(CNM, "BOX", Application.StartupPath + "\\CAMSet.ini");
                    cboDetectSize[i].Text = IniFile._iniGet(CNM, "BoxSize", Application.StartupPath + "\\CAMSet.ini");
                }
                
                else
                {
                    CAMNM[i] = IniFile._iniGet(i.ToString(), "CAMNM", Application.StartupPath + "\\Config.ini");
                    chkA[i].Checked = (IniFile._iniGet(i.ToString(), "AutoFocus", Application.StartupPath + "\\Config.ini") == "true" ? true : false);
                    cboF[i].Text = IniFile._iniGet(i.ToString(), "FourCC", Application.StartupPath + "\\Config.ini");
                    txtA[i].Text = IniFile._iniGet(i.ToString(), "ATX", Application.StartupPath + "\\Config.ini");
                    txtB[i].Text = IniFile._iniGet(i.ToString(), "BTX", Application.StartupPath + "\\Config.ini");
                    c[i].Checked = (IniFile._iniGet(i.ToString(), "VCHK", Application.StartupPath + "\\Config.ini") == "true" ? true : false);
                    cboS[i].Text = IniFile._iniGet(i.ToString(), "Size", Application.StartupPath + "\\Config.ini");
                    cboXY[i].Text = IniFile._iniGet(i.ToString(), "BOX", Application.StartupPath + "\\Config.ini");
                    // Even in the Config.ini branch, the detection box size is still read from
                    // CAMSet.ini under the stored name.
                    cboDetectSize[i].Text = IniFile._iniGet(CNM, "BoxSize", Application.StartupPath + "\\CAMSet.ini");
                }
            }
            
            // Resolves each named slot to a device. ddlVideoDevices and every cboVDNM are filled
            // in the same order, so setting Text selects item j and CAMID gets j. A null or
            // unmatched name leaves the slot unchanged.
            for (int i = 0; i < 4; i++)
            {
                if (CAMNM[i] != "")
                {
                    for (int j = 0; j < ddlVideoDevices.Items.Count; j++)
                    {
                        if (CAMNM[i] == ddlVideoDevices.Items[j].ToString())
                        {
                            cboVDNM[i].Text = ddlVideoDevices.Items[j].ToString();
                            CAMID[i] = cboVDNM[i].SelectedIndex;
                            break;
                        }
                    }
                }
            }

            Account.SYS_INFO();

            string defective="";
            // The device counts as expired if the service check fails, or if it passes with under
            // 10 minutes left: remain_min 9 expires it, 10 does not.
            if (!ServiceCheck(ref defective))
            {
                Account.expired = true;
                TXT_ADD(Account.SCHK.message);
            }
            else
            {
                if (Account.SCHK.remain_min < 10) Account.expired = true;
                else Account.expired = false;
            }

            // Builds an indented JSON object with the shop, device ID, name, OS, CPU and memory,
            // which is sent to the server below.
            StringBuilder sb = new StringBuilder();

            StringWriter sw = new StringWriter(sb);

            using (JsonWriter jw = new JsonTextWriter(sw))
            {
                jw.Formatting = Formatting.Indented;

                jw.WriteStartObject();
                jw.WritePropertyName("shop_id");
                jw.WriteValue(Account.UID);
                jw.WritePropertyName("device_id");
                jw.WriteValue(Account.SNO);
                jw.WritePropertyName("device_nm");
                jw.WriteValue(Account.ComputerName);
                jw.WritePropertyName("device_os");
                jw.WriteValue(Account.device_os);
                jw.WritePropertyName("device_cpu");
                jw.WriteValue(Account.device_cpu);
                jw.WritePropertyName("device_memory");
                jw.WriteValue(Account.device_memory);
                jw.WriteEnd();
            }

            try
            {
                string API_URL = IniFile.urlstr + "/api/device_info/";
                WebClient wc = new WebClient();

                wc.Headers.Clear();
                wc.Headers.Add("Authorization", "Bearer " + Account.token);
                wc.QueryString.Clear();
                // The JSON travels as the form field device_info in a POST body, with the
                // QueryString collection reused as the form values, plus a bearer token header.
                wc.QueryString.Add("device_info", sw.ToString());

                var response = wc.UploadValues(API_URL, "POST", wc.QueryString);
                string responseInString = System.Text.Encoding.UTF8.GetString(response);

                JObject returnjson = JObject.Parse(responseInString);

                // Any code other than "pass" closes the application. If the response has messages,
                // they are shown with OK/Cancel, and OK opens the response's data.url only when
                // goto_url is non-empty. A network or parse error, or a missing "code" field,
                // lands in the catch and also exits.
                if (returnjson["code"].ToString() != "pass")
                {
                    if (returnjson["messages"] != null)
                    {
                        DialogResult result = MessageBox.Show(returnjson["messages"].ToString(), "서비스", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                        if (result == DialogResult.OK)
                        {
                            if(Account.SCHK.goto_url.Length>0) Process.Start(returnjson["data"]["url"].ToString());
                        }
                    }
                    else MessageBox.Show("시스템 정보로드 오류");
                    Application.Exit();
                }
            }
            catch (Exception ce)
            {
                MessageBox.Show("시스템 정보로드 오류 " + Environment.NewLine + ce.Message);
                Application.Exit();
            }

            //잔류 정보파일 제거(프로그램 강제종료 정보파일)
            if (File.Exists(Application.StartupPath + "\\VOD\\P_.INI")) File.Delete(Application.StartupPath + "\\VOD\\P_.INI");

            //이전 상자확인을 위한 임시해당카메라 촬영파일
            string[] ParameterFiles = Directory.GetFiles(Application.StartupPath + "\\VOD", "P_*.INI");

            // Strips the two-character prefix, so "P_C1.INI" becomes "C1.INI". P_.INI is deleted
            // beforehand because it would otherwise be renamed to ".INI". The try wraps the whole
            // loop, so the first failed move, for example onto an existing file, skips the
            // remaining renames.
            if (ParameterFiles.Length > 0)
            {
                try
                {
                    foreach (string fn in ParameterFiles)
                    {
                        string mn = Path.Combine(Path.GetDirectoryName(fn), Path.GetFileName(fn).Substring(2));
                        File.Move(fn, mn);
                    }
                }
                catch (Exception ce)
                {
                    TXT_ADD(ce.Message);
                }
            }

            // Includes the files just renamed. Every C*.INI has its SET/REC value forced to "E",
            // so no recording is left marked as in progress from the previous run.
            ParameterFiles = Directory.GetFiles(Application.StartupPath + "\\VOD", "C*.INI");
            foreach (string fn in ParameterFiles)
            {
                if (IniFile._iniGet("SET", "REC", fn) != "E")
                {
                    IniFile._iniWrite("SET", "REC", "E", fn);
                }
            }

            // Start is enabled and End disabled until recording begins.
            SetButtonEnableStyle(butS, true);
            SetButtonEnableStyle(butE, false);

            FillTableLayout(0);

            // The wheel handler swallows scroll events, so scrolling over a device combo box
            // cannot switch a slot's camera by accident.
            cboVDNM1.MouseWheel += new MouseEventHandler(CboVDNM_MouseWheel);
            cboVDNM2.MouseWheel += new MouseEventHandler(CboVDNM_MouseWheel);
            cboVDNM3.MouseWheel += new MouseEventHandler(CboVDNM_MouseWheel);
            cboVDNM4.MouseWheel += new MouseEventHandler(CboVDNM_MouseWheel);

            // Each courier list starts with an empty entry, so combo index j holds COUS[j-1], and
            // the restore loop below runs up to COUCNT inclusive.
            cboCourier1.Items.Add("");
            cboCourier2.Items.Add("");
            cboCourier3.Items.Add("");
            cboCourier4.Items.Add("");

            for (int i = 0; i < Account.COUCNT; i++)
            {
                cboCourier1.Items.Add(Account.COUS[i].COURIER_NAME);
                cboCourier2.Items.Add(Account.COUS[i].COURIER_NAME);
                cboCourier3.Items.Add(Account.COUS[i].COURIER_NAME);
                cboCourier4.Items.Add(Account.COUS[i].COURIER_NAME);
            }

            // 택배사 선택
            cboCourier1.SelectedIndex = 0;
            cboCourier2.SelectedIndex = 0;
            cboCourier3.SelectedIndex = 0;
            cboCourier4.SelectedIndex = 0;

            for(int i=0;i<4;i++)
            {
                // Restores the stored courier by exact name. A missing or unknown name leaves the
                // empty entry selected.
                string couriernm = IniFile._iniGet(i.ToString(), "COURIER", Application.StartupPath + "\\Config.ini");
                if (!couriernm.Equals("(NONE)"))
                {
                    for(int j=0; j< Account.COUCNT + 1; j++)
                    {
                        if(cboCourier[i].Items[j].ToString()== couriernm)
                        {
                            cboCourier[i].SelectedIndex = j;
                            break;
                        }
                    }
                }
            }

            // A stored "1" checks the box and any other stored value clears it.
            chkvoice.Checked = (IniFile._iniGet("BarScan", "Voice", Application.StartupPath + "\\Config.ini") == "1" ? true : false);
            chkcolor.Checked = (IniFile._iniGet("BarScan", "Color", Application.StartupPath + "\\Config.ini") == "1" ? true : false);

            // A missing setting ("(NONE)") defaults to checked. So an absent Voice key gives true,
            // while a stored "0" gives false.
            chkvoice.Checked = (IniFile._iniGet("BarScan", "Voice", Application.StartupPath + "\\Config.ini") == "(NONE)" ? true : chkvoice.Checked);
            chkcolor.Checked = (IniFile._iniGet("BarScan", "Color", Application.StartupPath + "\\Config.ini") == "(NONE)" ? true : chkcolor.Checked);
        }

        private void CboVDNM_MouseWheel(object sender, MouseEventArgs e)
        {
            // Marking the event handled stops the combo box from changing its selection on the
            // wheel.
            var Hm = (HandledMouseEventArgs)e;
            Hm.Handled = true;
        }

        /// <summary>
        /// Rebuilds the device lists. It remembers each slot's current text, clears every list,
        /// re-enumerates the DirectShow video input devices, and restores a slot's text only if
        /// that name still exists. cboVDNM must already be filled by CONT_INIT, because Items.Clear
        /// is called on every element.
        /// </summary>
        public void RefreshCameraDevice()
        {
            dicDevice.Clear();
            ddlVideoDevices.Items.Clear();

            string[] _CAMNM = new string[4];

            for (int i = 0; i < 4; i++)
            {
                if (cboVDNM[i] != null && cboVDNM[i].Text.Length > 0) _CAMNM[i] = cboVDNM[i].Text;
                cboVDNM[i].Items.Clear();
            }

            var videoDevice = new List<DirectShowLib.DsDevice>(DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice));

            foreach (var item in videoDevice)
            {
                string[] dp = item.DevicePath.Split('\\');

                if (dp.Length == 5)
                {
                    var sn = dp[3].Split('#');

                    if (sn.Length == 4)
                    {
                        CameraDeviceInfo ci = new CameraDeviceInfo();
                        ci.SerialNumber = sn[2];
                        ci.VendorID = sn[1].Split('&')[0];
                        // Count before the add, so indexes run 0, 1, 2 in enumeration order among
                        // the accepted devices.
                        ci.Index = dicDevice.Count;

                        var cameraName = item.Name;
                        var index = 2;

                        // Repeated names get suffixes starting at 2, so two devices called "Cam"
                        // become "Cam" and "Cam2".
                        while (dicDevice.ContainsKey(cameraName))
                        {
                            cameraName = item.Name + index.ToString();
                            index++;
                        }

                        dicDevice.Add(cameraName, ci);
                        ddlVideoDevices.Items.Add(cameraName);
                        for (int i = 0; i < 4; i++)
                        {
                            cboVDNM[i].Items.Add(cameraName);
                        }
                    }
                }
            }
            // A trailing empty item in every slot list stands for "no camera" and is the entry the
            // load code selects by default.
            for (int i = 0; i < 4; i++)
            {
                cboVDNM[i].Items.Add("");
            }

            for (int i = 0; i < 4; i++)
            {
                // A remembered name that no longer matches a device is blanked, so a slot never
                // keeps a name missing from dicDevice.
                if (_CAMNM[i] != null && _CAMNM[i].Length > 0)
                {
                    if (dicDevice.ContainsKey(_CAMNM[i])) cboVDNM[i].Text = _CAMNM[i];
                    else cboVDNM[i].Text = "";
                }
                else cboVDNM[i].Text = "";
            }
            // 카메라 설정이 되어 있을 경우 카메라 설정 창도 동일하게 콤보박스 구성
            if (fcs != null) fcs.RefreshCameraDevice();
        }

        /// <summary>
        /// Appends a line with a leading newline and an HH:mm:ss stamp, for example "camera
        /// error(14:05:09)". Invoke runs it on the UI thread, so background threads can call it.
        /// Any exception, such as the form's handle not existing yet, is swallowed and the message
        /// dropped.
        /// </summary>
        public void TXT_ADD(string TXT)
        {
            try
            {
                this.Invoke((MethodInvoker)(() => {
                    txtErr.AppendText(Environment.NewLine + TXT + "(" + DateTime.Now.ToString("HH:mm:ss") + ")");
                    txtErr.ScrollToCaret();
                }));
            }
            catch { }
        }
    }
}
