/*
 * Runs a camera setup dialog that previews one DirectShow camera through OpenCvSharp and stores
 * its focus, brightness, resolution, detection box and match template in a per-serial section of
 * CAMSet.ini. Picking a camera loads that section into the controls; RecogBarcode then loops on
 * the UI thread, reading frames, applying pending focus and brightness changes, template-matching
 * Match.Jpg inside the box rXY and handing box crops to VideoView threads that decode barcodes
 * into SNO. The loop keeps the UI responsive with Application.DoEvents and ends when M_Mode
 * becomes "P". Handlers that need a fresh capture set M_Mode to "P" together with restartView, and
 * the loop starts again once its capture is closed. Mouse drags on the preview pick a new template
 * region, and Save copies Match.Jpg to the serial's JPG and writes the INI keys.
 */
namespace WebCam {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using OpenCvSharp;
	using System.Threading;
	using System.Speech.Synthesis;
	using System.Collections.Generic;
	using System.Linq;
	/// <summary>
	/// Dialog form whose preview loop and event handlers share the fields below; most of them are
	/// read and written only on the UI thread, including SNO, which VideoView sets through Invoke.
	/// </summary>
	public class frmCameraSetting : System.Windows.Forms.Form {
		frmMain main;
		/// <summary>
		/// "P" makes the preview loop exit at its next check; "" lets it run and lets the focus and
		/// brightness text handlers flag changes for the camera.
		/// </summary>
		public string M_Mode = "";

		/// <summary>
		/// 1000 / 8 rounds to 125 ms, the per-frame budget from which the loop derives t_msec.
		/// </summary>
		int sleepTime = (int)Math.Round(1000.0 / 8);
		const int MIN_VALUE_TICK = 1;
		/// <summary>
		/// Text of the last decoded barcode, or empty when the last decode found none; the loop
		/// colours the box from it (12 or more characters green, shorter yellow, empty red).
		/// </summary>
		string SNO = "";
		private TableLayoutPanel tableLayoutPanel1;
		private Panel pan1;
		private Label label5;
		private Label label6;
		private Label label4;
		private Label label2;
		private Label label1;
		private ComboBox cb_Size;
		private Panel panel3;
		private ComboBox cb_Format;
		bool isDefaultView = true;
		private System.Windows.Forms.TextBox tb_Focus;
		private System.Windows.Forms.TextBox tb_Bright;
		private System.Windows.Forms.ComboBox cb_CameraName;
		private System.Windows.Forms.TrackBar trackBar_Bright;
		private System.Windows.Forms.TrackBar trackBar_Focus;
		/// <summary>
		/// Keyed by camera combo index; RefreshCameraDevice fills it with null entries, so the
		/// auto-focus handler checks for a capture before using one.
		/// </summary>
		private Dictionary<int, VideoCapture> dicCamera = new Dictionary<int, VideoCapture>();
		private ComboBox cboXY;
		private Panel panel1;
		private bool needSetting = false;
		private bool settingStarted = false;
		private Panel panel2;
		private int increaseFocusValue = 160;
		private int increaseBrightValue = 160;
		CameraLoading loading = new CameraLoading();
		private CheckBox cb_AutoFocus;
		private Label label9;
		private Label label8;
		private Label label7;
		private RadioButton rb_Right;
		private RadioButton rb_Left;
		private RadioButton rb_Bottom;
		private RadioButton rb_Top;
		private Label label10;
		private ComboBox cb_CameraSize;
		private Button btn_Save;
		private Button butEXIT;
		private Button btn_Start;
		private Button btn_Pause;
		private Label label11;
		private Button btn_Detail;
		/// <summary>
		/// Latest frame; each loop pass overwrites it, and SetBoxIndex sizes the box from its width
		/// and height.
		/// </summary>
		private Mat LoadImg = new Mat();
		private ComboBox cbo_DetectSize;
		private Label label3;
		/// <summary>
		/// Detection box in frame pixels, taken from the saved BOXXY or computed by SetBoxIndex,
		/// nudged by BoxMove and saved as "x,y,w,h".
		/// </summary>
		private Rect rXY = new Rect(0, 0, 0, 0);
		private Button button1;
		/// <summary>
		/// "R" for left and right boxes, which makes VideoView rotate the crop 90 degrees clockwise
		/// before decoding; "" for top and bottom.
		/// </summary>
		private string Rot = "";
		/// <summary>
		/// W is half the frame width and H is two fifths of the frame height, in integer math:
		/// 2592*1944 gives W = 1296 and H = 1944 / 5 * 2 = 776.
		/// </summary>
		private int W = 0;
		private int H = 0;
		private Button btB2;
		private Button btF2;
		private Button btB1;
		private Button btF1;
		/// <summary>
		/// Fractions trimmed from left and right boxes on large frames; RecogBarcode sets them and
		/// SetBoxIndex applies them.
		/// </summary>
		private double perBoxWidthSub = 0;
		private double perBoxHeightSub = 0;
		/// <summary>
		/// Set by the text box handlers while the preview runs; the loop pushes the value to the
		/// camera and clears the flag.
		/// </summary>
		private bool focusChange = false;
		private bool brightChange = false;
		private bool detailView = false;
		/// <summary>
		/// False until the box has been placed for the current preview; cbo_DetectSize clears it so
		/// the box is recomputed on the next frame.
		/// </summary>
		private bool loadComplete = false;
		private bool restartView = false;
		private Panel panPIC;
		/// <summary>
		/// "" is idle, "S" starts the automatic focus search on the next frame, and "R" marks a
		/// search in progress.
		/// </summary>
		private string AutoChkMode = "";
		/// <summary>
		/// A decode thread starts when the frame counter w1 equals viewCnt. With 3, w1 runs 0,1,2,3
		/// and then wraps to 1, so every third frame after the first decodes; with 1, every frame
		/// after the first decodes.
		/// </summary>
		private int viewCnt = 3;
		/// <summary>
		/// Scale from frame pixels to PictureBox pixels, set by ReSize; the mouse handlers divide
		/// by it to get frame coordinates.
		/// </summary>
		public double ps;
		public Rect Mrect = new Rect(0, 0, 0, 0);
		/// <summary>
		/// "G" while the mouse drags a template rectangle (drawn each frame), "S" after release so
		/// the loop saves that region once and clears the mode.
		/// </summary>
		public string GRMODE = "";
		/// <summary>
		/// Frame size used for scaling and box clamping; 1170 by 570 while the placeholder image is
		/// shown.
		/// </summary>
		int MW = 0;
		int MH = 0;
		/// <summary>
		/// Saved box as "x,y,w,h"; the loop applies it once and then empties it so later placements
		/// come from SetBoxIndex.
		/// </summary>
		public string BOXXY;
		private PictureBox PIC;
		private Button butB;
		private Button butT;
		private Button butR;
		private Button butL;
		/// <required designer variable="true" />
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Keeps the main form for its dicDevice map and its button style helpers.
		/// </summary>
		public frmCameraSetting(frmMain frm) {
			//
			// Required for Windows Form Designer support
			//
			main = frm;
			InitializeComponent();
		}

		/// <summary>
		/// Lists the device names in the camera combo, then tidies CAMSet.ini and shows the
		/// placeholder image.
		/// </summary>
		private void frmCameraSetting_Load(object sender, System.EventArgs e) {
			int i = 0;
			foreach (var item in main.dicDevice) {
				cb_CameraName.Items.Add(item.Key);
				i++;
			}
			// ReadAllLines throws when CAMSet.ini is missing from the startup folder, which ends
			// the load handler.
			string[] lines = System.IO.File.ReadAllLines(Application.StartupPath + "\\CAMSet.ini");
			foreach (string item in lines) {
				if (item.Length > 2) {
					// Lines longer than two characters that start with "[" and end with "]" are
					// section headers; "[ABC]" yields the serial "ABC".
					if (item.Substring(0, 1).Equals("[") && item.Substring(item.Length - 1, 1).Equals("]")) {
						string serial = item.Substring(1, item.Length - 2);
						// FirstOrDefault on the device map returns a default pair with a null Key
						// when no device has this serial, and the section is then passed to
						// _iniWrite with a null key and value.
						if (main.dicDevice.FirstOrDefault(x => x.Value.SerialNumber == serial).Key == null) {
							IniFile._iniWrite(serial, null, null, Application.StartupPath + "\\CAMSet.ini");
						}
					}
				}
			}
			// This path resolves against the current directory, while CAMSet.ini is read from the
			// startup folder.
			PIC.Image = Image.FromFile("NoVideo.JPG");
			MW = 1170; MH = 570;
			ReSize();
		}

		/// <summary>
		/// Rebuilds the camera list from main.dicDevice, stops any preview, and keeps the previous
		/// selection only if that name still exists.
		/// </summary>
		public void RefreshCameraDevice() {
			string camName = cb_CameraName.Text;
			cb_CameraName.Items.Clear();
			dicCamera.Clear();
			// Setting M_Mode to "P" here is what stops a running preview loop at its next pass.
			btn_Pause_Click(null, null);
			int i = 0;
			foreach (var item in main.dicDevice) {
				cb_CameraName.Items.Add(item.Key);
				dicCamera.Add(i, null);
				i++;
			}
			if (main.dicDevice.ContainsKey(camName)) cb_CameraName.Text = camName;
			else cb_CameraName.Text = "";
		}



		/// <summary>
		/// Snaps the slider to a multiple of 5: 123 / 5 = 24.6 rounds to 25, giving 125. Writing
		/// the text runs tb_Focus_TextChanged, which clamps the value and moves the slider.
		/// </summary>
		private void trackBarFocus_Scroll(object sender, System.EventArgs e) {
			double tt = Math.Round(trackBar_Focus.Value * 1.0 / 5);
			tt *= 5;
			tb_Focus.Text = tt.ToString();


		}

		private void trackBar_Bright_Scroll(object sender, System.EventArgs e) {
			tb_Bright.Text = trackBar_Bright.Value.ToString();
		}
		/// <summary>
		/// Stops the preview and loads the selected camera's INI section into the controls, keyed
		/// by the device's serial number.
		/// </summary>
		private void cboVDNM_SelectedIndexChanged(object sender, System.EventArgs e) {
			btn_Pause_Click(null, null);
			if (cb_CameraName.Text.Length < 1) {
				return;
			}
			int t;
			// An unparsable FocusMin falls back to 0; the other three limits below fall back the
			// same way to 1, -500 and 1.
			if (!int.TryParse(IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "FocusMin", Application.StartupPath + "\\CAMSet.ini"), out t)) {
				needSetting = true;
				settingStarted = true;
				t = 0;
			}
			trackBar_Focus.Minimum = t;
			if (!int.TryParse(IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "FocusMax", Application.StartupPath + "\\CAMSet.ini"), out t)) {
				needSetting = true;
				settingStarted = true;
				t = 1;
			}
			trackBar_Focus.Maximum = t;
			if (!int.TryParse(IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BrightMin", Application.StartupPath + "\\CAMSet.ini"), out t)) {
				needSetting = true;
				settingStarted = true;
				t = -500;
			}
			trackBar_Bright.Minimum = t;
			if (!int.TryParse(IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BrightMax", Application.StartupPath + "\\CAMSet.ini"), out t)) {
				needSetting = true;
				settingStarted = true;
				t = 1;
			}
			trackBar_Bright.Maximum = t;
			// Auto focus is checked only when the stored value is exactly "true".
			if ((IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "AutoFocus", Application.StartupPath + "\\CAMSet.ini") == "true") ? true : false) {
				cb_AutoFocus.Checked = true;
			}
			else {
				cb_AutoFocus.Checked = false;
			}
			// These fixed ranges replace the four limits just read, so focus is 0..1000 and
			// brightness -64..100 before the vendor check below.
			trackBar_Focus.Minimum = 0;
			trackBar_Focus.Maximum = 1000;
			trackBar_Bright.Minimum = -64;
			trackBar_Bright.Maximum = 100;
			tb_Focus.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "ATX", Application.StartupPath + "\\CAMSet.ini");
			// "(NONE)" is treated as no stored value and shown as 0.
			if (tb_Focus.Text.Equals("(NONE)")) tb_Focus.Text = "0";
			tb_Bright.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BTX", Application.StartupPath + "\\CAMSet.ini");
			if (tb_Bright.Text.Equals("(NONE)")) tb_Bright.Text = "0";


			// Devices whose VendorID contains VID_046D get focus 0..250 and brightness 0..255. The
			// stored brightness, clamped to 100 above, is read again for that range, and a missing
			// one or 0 becomes 128 for them.
			if (main.dicDevice[cb_CameraName.Text].VendorID.ToUpper().IndexOf("VID_046D") >= 0) {
				trackBar_Focus.Maximum = 250;
				trackBar_Bright.Minimum = 0;
				trackBar_Bright.Maximum = 255;
				tb_Bright.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BTX", Application.StartupPath + "\\CAMSet.ini");
				if (tb_Bright.Text == "0" || tb_Bright.Text.Equals("(NONE)")) tb_Bright.Text = "128";
			}
			// Applies the enabled state of the focus controls; the preview is stopped at this
			// point, so no restart is requested.
			cb_AutoFocus_CheckedChanged(null, null);
			// Checking a radio button runs its CheckedChanged handler, which sets cboXY and calls
			// SetBoxIndex; that returns at once while M_Mode is "P". An unknown value leaves the
			// radios as they were.
			cboXY.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "Box", Application.StartupPath + "\\CAMSet.ini");
			switch (cboXY.Text) {
				case "상":
					rb_Top.Checked = true;
					break;
				case "하":
					rb_Bottom.Checked = true;
					break;
				case "좌":
					rb_Left.Checked = true;
					break;
				case "우":
					rb_Right.Checked = true;
					break;
				default:
					break;
			}
			string ss = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BoxSize", Application.StartupPath + "\\CAMSet.ini");
			// Small, medium and large map to indexes 0, 1 and 2; any other stored value selects
			// medium.
			switch (ss) {
				case "소":
					cbo_DetectSize.SelectedIndex = 0;
					break;
				case "중":
					cbo_DetectSize.SelectedIndex = 1;
					break;
				case "대":
					cbo_DetectSize.SelectedIndex = 2;
					break;
				default:
					cbo_DetectSize.SelectedIndex = 1;
					break;
			}


			cb_Format.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "FourCC", Application.StartupPath + "\\CAMSet.ini");
			cb_CameraSize.Text = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "Size", Application.StartupPath + "\\CAMSet.ini");
			BOXXY = IniFile._iniGet(main.dicDevice[cb_CameraName.Text].SerialNumber, "BOXXY", Application.StartupPath + "\\CAMSet.ini");
			// With no stored size the request defaults to 2592*1944.
			if (cb_CameraSize.Items.Count < 1 || cb_CameraSize.Text.Equals("(NONE)") || cb_CameraSize.Text.Equals("")) cb_CameraSize.Text = "2592*1944";
			needSetting = false;
			settingStarted = false;


			if (needSetting) {
				M_Mode = "";
				RecogBarcode(cb_CameraName.SelectedIndex);
			}
			// Match.Jpg is the working template. It is replaced by the camera's saved JPG when one
			// exists, and otherwise stays absent until a new region is dragged; deleting a missing
			// file does not throw.
			System.IO.File.Delete("Match.Jpg");
			System.IO.FileInfo isFile = new System.IO.FileInfo(main.dicDevice[cb_CameraName.Text].SerialNumber + ".JPG");
			if (isFile.Exists) {
				System.IO.File.Copy(main.dicDevice[cb_CameraName.Text].SerialNumber + ".JPG", "Match.Jpg", true);
			}

		}
		/// <summary>
		/// Empty or non-numeric text parses as 0. Writing a clamped value back re-enters this
		/// handler once with that value; with a maximum of 250, "300" becomes "250".
		/// </summary>
		private void tb_Focus_TextChanged(object sender, System.EventArgs e) {
			int tTX = 0;
			int.TryParse(tb_Focus.Text, out tTX);
			if (tTX > trackBar_Focus.Maximum) {
				tTX = trackBar_Focus.Maximum;
				tb_Focus.Text = tTX.ToString();
			}
			if (tTX < trackBar_Focus.Minimum) {
				tTX = trackBar_Focus.Minimum;
				tb_Focus.Text = tTX.ToString();
			}
			trackBar_Focus.Value = tTX;
			if (M_Mode == "") focusChange = true;
		}
		/// <summary>
		/// Same clamping as the focus box against the brightness slider; the key filter also allows
		/// '-' here.
		/// </summary>
		private void tb_Bright_TextChanged(object sender, System.EventArgs e) {

			int tBR = 0;
			Int32.TryParse(tb_Bright.Text, out tBR);
			if (tBR > trackBar_Bright.Maximum) {
				tBR = trackBar_Bright.Maximum;
				tb_Bright.Text = tBR.ToString();
			}
			if (tBR < trackBar_Bright.Minimum) {
				tBR = trackBar_Bright.Minimum;
				tb_Bright.Text = tBR.ToString();
			}
			trackBar_Bright.Value = tBR;
			if (M_Mode == "") brightChange = true;
		}
		/// <summary>
		/// Preview loop for the camera at the combo index. It runs on the UI thread, and other
		/// handlers run inside it through DoEvents. It returns when M_Mode is "P", when a frame is
		/// empty or reading throws, or when the capture cannot open. After a normal exit it starts
		/// again if restartView was set.
		/// </summary>
		private void RecogBarcode(int index) {
			int msec = 0;
			loadComplete = false;
			restartView = false;
			// The camera combo index is passed straight to DirectShow as the device index.
			VideoCapture vi = new VideoCapture(index, VideoCaptureAPIs.DSHOW);
			var pen1 = new Pen(Color.Green, 9);
			var brushBlack = new SolidBrush(Color.Red);
			perBoxWidthSub = 0;
			perBoxHeightSub = 0;
			rXY.Width = 0; rXY.Height = 0; 
			// "2592*1944" splits into 2592 and 1944; a size is requested only when it differs from
			// the current one, and the actual size is read back below.
			if (vi.FrameWidth != int.Parse(cb_CameraSize.Text.Split('*')[0])) vi.FrameWidth = int.Parse(cb_CameraSize.Text.Split('*')[0]);
			if (vi.FrameHeight != int.Parse(cb_CameraSize.Text.Split('*')[1])) vi.FrameHeight = int.Parse(cb_CameraSize.Text.Split('*')[1]);
			int w1 = 0, boxSizeW = 0, errCnt = 0, errCnt1 = 0; bool errAdd = false;
			Mat LoadImgC = new Mat();
			Mat matchImg = new Mat();
			if (System.IO.File.Exists(Application.StartupPath + "\\Match.Jpg")) matchImg = new Mat(System.IO.Path.Combine(Application.StartupPath, "Match.Jpg"), ImreadModes.Color);
			// W and H come from the negotiated frame size before the open check, so a failed open
			// leaves them at 0.
			W = vi.FrameWidth / 2;
			H = vi.FrameHeight / 5 * 2;
			// A width of 0 means the capture did not open.
			if (vi.FrameWidth == 0) {
				vi.Dispose();
				MessageBox.Show("카메라를 열수 없습니다. 카메라 연결을 확인해 주세요");
				return;
			}
			MW = vi.FrameWidth; MH = vi.FrameHeight;
			ReSize();
			if (vi.FrameWidth < 1 && vi.FrameHeight < 1) {
				btn_Pause_Click(null, null);
				main.RefreshCameraDevice();
				return;
			}
			// Asks the driver to open its own settings dialog and locks the manual controls until
			// the loop sees that dialog closed.
			if (detailView) {
				vi.Set(VideoCaptureProperties.Settings, 1);
				panel1.Enabled = false;
			}
			// Shows the size the camera accepted. If this text selects a different list item, the
			// size handler runs, sets M_Mode to "P" and requests a restart.
			cb_CameraSize.Text = vi.FrameWidth.ToString() + "*" + vi.FrameHeight.ToString();
			vi.FourCC = "MJPG";
			System.Drawing.PointF p1 = new System.Drawing.PointF();
			SolidBrush brushNeedBult = new SolidBrush(Color.Black);
			SolidBrush brushBult = new SolidBrush(Color.Black);

			Scalar scalarBult = new Scalar(0, 0, 0);
			Scalar scalarNeedBult = new Scalar(0, 0, 0);
			// Frames at least 20% larger than 1920*1080 trim side boxes toward 1728 by 1296: at
			// 2592*1944 both fractions are 1 - 1728/2592 = 1 - 1296/1944 = 1/3, and at 1920*1080
			// both are 0.
			perBoxWidthSub = ((vi.FrameWidth - 1920.0) / 1920 < 0.2) ? 0 : (1 - (1728 * 1.0 / vi.FrameWidth));
			perBoxHeightSub = (vi.FrameHeight - 1080.0) / 1080 < 0.2 ? 0 : (1 - (1296 * 1.0 / vi.FrameHeight));
			// With auto focus, the camera's focus is copied into the text box; otherwise the typed
			// focus is applied (0 if unparsable). In both cases brightness is applied from its
			// text, and double.Parse throws if that text is not a number.
			if (cb_AutoFocus.Checked) {
				if (!vi.AutoFocus) vi.AutoFocus = true;
				this.Invoke(new MethodInvoker(delegate {
					tb_Focus.Text = vi.Focus.ToString();
					vi.Brightness = double.Parse(tb_Bright.Text);
				}));
				Console.WriteLine(vi.Focus.ToString() + " / " + vi.Brightness);
			}
			else {
				if (vi.AutoFocus) vi.AutoFocus = false;
				Double ff = 0;
				Double.TryParse(tb_Focus.Text, out ff);
				vi.Focus = ff;
				vi.Brightness = double.Parse(tb_Bright.Text);
			}
			while (M_Mode != "P") {
				// Places the box once per preview: from the saved BOXXY string, or else from
				// SetBoxIndex once a frame of the combo's size has arrived, so the box uses the
				// real frame dimensions.
				if (!loadComplete) {
					if (BOXXY != "(NONE)" && BOXXY != "") {
						rXY.X = int.Parse(BOXXY.Split(',')[0]);
						rXY.Y = int.Parse(BOXXY.Split(',')[1]);
						rXY.Width = int.Parse(BOXXY.Split(',')[2]);
						rXY.Height = int.Parse(BOXXY.Split(',')[3]);
						BOXXY = "";
						loadComplete = true;
					}
					else {
						if (LoadImg.Width > 0 && LoadImg.Height > 0 && int.Parse(cb_CameraSize.Text.Split('*')[0]) == LoadImg.Width && int.Parse(cb_CameraSize.Text.Split('*')[1]) == LoadImg.Height) {
							SetBoxIndex();
							loadComplete = true;
						}
					}
				}
				int i = Environment.TickCount;
				// Wraps the frame counter used to pace decode threads.
				if (w1 > viewCnt) {
					w1 = 1;
					msec = 0;
				}
				// Automatic focus search: "S" starts at focus 150. In "R", more than 10 good reads
				// end the search as found, and each errAdd raises focus by 5 until 250, where the
				// search ends as not found.
				if (AutoChkMode == "S") {
					tb_Focus.Text = "150";
					AutoChkMode = "R";
					errCnt = 0;
					errCnt1 = 0;
				}
				else if (AutoChkMode == "R" && errCnt > 10) {
					AutoChkMode = "";
					button1.Text = "자동검색";
					viewCnt = 3;
					MessageBox.Show("포커스 조정이 완료되었습니다.");
				}

				if (errAdd && AutoChkMode == "R") {
					errAdd = false;
					this.Invoke(new MethodInvoker(delegate {
						tb_Focus.Text = (int.Parse(tb_Focus.Text) + 5).ToString();
						if (int.Parse(tb_Focus.Text) >= 250) {
							AutoChkMode = "";
							button1.Text = "자동검색";
							viewCnt = 3;
							MessageBox.Show("포커스를 찾을 수 없습니다." + Environment.NewLine + "운송장을 네모박스안에 위치한후 다시 시도하세요.");
						}
					}));
				}
				// An empty frame ends the preview without the placeholder reset or restart below;
				// an exception restores the placeholder first.
				try {
					vi.Read(LoadImg);
					if (LoadImg.Empty()) {
						vi.Dispose();
						return;
					}
				}
				catch (Exception) {
					vi.Dispose();
					PIC.Image = Image.FromFile("NoVideo.JPG");
					MW = 1170; MH = 570;
					ReSize();
					return;
				}
				// Once the driver dialog reports closed, the slider ranges are widened to include
				// the camera's values, those values are copied into the text boxes, and the
				// controls are unlocked.
				if (detailView) {
					if (vi.Get(VideoCaptureProperties.Settings) <= 0) {
						detailView = false;
						if (trackBar_Focus.Minimum > vi.Focus) trackBar_Focus.Minimum = int.Parse(vi.Focus.ToString());
						if (trackBar_Focus.Maximum < vi.Focus) trackBar_Focus.Maximum = int.Parse(vi.Focus.ToString());
						if (trackBar_Bright.Minimum > vi.Brightness) trackBar_Bright.Minimum = int.Parse(vi.Brightness.ToString());
						if (trackBar_Bright.Maximum < vi.Brightness) trackBar_Bright.Maximum = int.Parse(vi.Brightness.ToString());
						tb_Focus.Text = vi.Focus.ToString();
						tb_Bright.Text = vi.Brightness.ToString();
						panel1.Enabled = true;
					}
				}
				else {
					// In auto mode the text box follows the camera's focus on every frame.
					if (cb_AutoFocus.Checked) {
						this.Invoke(new MethodInvoker(delegate {
							tb_Focus.Text = vi.Focus.ToString();
						}));
					}
					// Turns off auto focus and applies the typed focus; unparsable text is applied
					// as 0 and written back.
					if (focusChange) {
						if (vi.AutoFocus) vi.AutoFocus = false;
						double focusResult = 0;
						this.Invoke(new MethodInvoker(delegate {
							if (!double.TryParse(tb_Focus.Text, out focusResult)) {
								tb_Focus.Text = focusResult.ToString();
							}
						}));
						vi.Focus = focusResult;
						focusChange = false;
					}
					if (brightChange) {
						double brightResult = 0;
						if (!double.TryParse(tb_Bright.Text, out brightResult)) {
							this.Invoke(new MethodInvoker(delegate {
								tb_Bright.Text = brightResult.ToString();
							}));
						}
						vi.Brightness = brightResult;
						brightChange = false;
					}
				}
				// A new Bitmap is made each frame; the previous PictureBox image is disposed
				// before the new one replaces it.
				Bitmap image = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(LoadImg);
				using (Graphics g = Graphics.FromImage(image)) {
					p1.X = 1;
					p1.Y = 1;
					int fsize = 50;
					Font f1 = new Font("Arial", fsize, FontStyle.Bold);
					var bb = new SolidBrush(Color.Blue);
					string ss = "해상도 : " + LoadImg.Width.ToString() + " * " + LoadImg.Height.ToString();
					g.DrawString(ss, f1, bb, p1);

					using (Mat img_matches = new Mat()) {
						double minValue = 0, mValue = 0;
						OpenCvSharp.Point minLoc, maxLoc;
						Rect matchRect = new Rect(0, 0, 0, 0);
						try {
							// Searches for the template inside the box crop; CCoeffNormed scores
							// run from -1 to 1, and adding rXY's origin turns the best location
							// into frame coordinates. Any exception, for example from an empty
							// template, is swallowed and leaves the score at 0 and matchRect
							// empty.
							Cv2.MatchTemplate(matchImg, LoadImg[rXY], img_matches, TemplateMatchModes.CCoeffNormed);
							Cv2.MinMaxLoc(img_matches, out minValue, out mValue, out minLoc, out maxLoc);
							matchRect.X = maxLoc.X + rXY.X;
							matchRect.Y = maxLoc.Y + rXY.Y;
							matchRect.Width = matchImg.Width;
							matchRect.Height = matchImg.Height;
						}
						catch {
						}
						Font fm = new Font("Arial", 30, FontStyle.Bold);
						var bm = new SolidBrush(Color.Yellow);
						string sm = mValue.ToString();
						g.DrawString(sm, fm, bm, new PointF(rXY.X, rXY.Y));
						// A score above 0.7 outlines the match and skips decoding for this frame;
						// otherwise a decode thread starts on the frames picked by viewCnt.
						if (mValue > 0.7) {
							pen1 = new Pen(Color.Purple, 10);
							g.DrawRectangle(pen1, matchRect.X, matchRect.Y, matchRect.Width, matchRect.Height);
						}
						else {
							if (w1 == viewCnt) {
								vid_View vid_a = new vid_View();
								// Each worker gets its own copy, since it rotates the image in place.
								LoadImgC = new Mat();
								LoadImg[rXY].CopyTo(LoadImgC);
								vid_a.LoadImg = LoadImgC;
								vid_a.vid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
								vid_a.Box = cboXY.SelectedIndex;
								vid_a.BR = Rot;
								// Background thread, so a pending decode does not keep the process
								// alive on exit.
								Thread thr = new Thread(VideoView);
								thr.IsBackground = true;
								thr.Start(vid_a);
							}
							// During the focus search, more than 11 frames without a barcode while
							// good reads are fewer than 10 trigger the next 5-step increase and
							// reset both counters.
							if (AutoChkMode == "R") {
								if (errCnt1 > 11) {
									if (errCnt < 10) {
										errAdd = true;
										errCnt1 = 0;
										errCnt = 0;
									}
								}
								Font f = new Font("Arial", 100, FontStyle.Bold);
								var bb1 = new SolidBrush(Color.Yellow);
								string ss1 = "포커스 조정중......";
								g.DrawString(ss1, f, bb1, new PointF(LoadImg.Width / 2 - 400, LoadImg.Height / 2 - 300));
								f.Dispose(); bb1.Dispose();
							}
						}
						// SNO holds the result of the latest finished decode, which may come from
						// an earlier frame. Reads of 12 or more characters count toward errCnt; an
						// empty result counts toward errCnt1.
						if (SNO != "") {
							if (SNO.Length >= 12) {
								pen1 = new Pen(Color.Green, 30);
								brushBlack = new SolidBrush(Color.Green);
								errCnt++;
							}
							else {
								pen1 = new Pen(Color.Yellow, 30);
								brushBlack = new SolidBrush(Color.Yellow);
							}

							p1.X = rXY.X;
							p1.Y = rXY.Y;
							brushNeedBult = brushBlack;
							g.DrawString(SNO, f1, brushNeedBult, p1);

						}
						else {
							pen1 = new Pen(Color.Red, 30);
							brushBlack = new SolidBrush(Color.Red);
							errCnt1++;
						}
						// While dragging, the user rectangle is drawn in purple and the box pen
						// below becomes the same thin purple pen.
						if (GRMODE == "G") {
							pen1 = new Pen(Color.Purple, 10);
							g.DrawRectangle(pen1, Mrect.X, Mrect.Y, Mrect.Width, Mrect.Height);
						}
						else if (GRMODE == "S") {
							GRMODE = "";
							// Saves only a region larger than 10 by 10 with a non-negative origin;
							// a drag up or to the left gives a negative size and saves nothing.
							if (Mrect.Width > 10 && Mrect.Height > 10 && Mrect.X >= 0 && Mrect.Y >= 0) {
								LoadImg[Mrect].CopyTo(matchImg);
								LoadImg[Mrect].SaveImage(System.IO.Path.Combine(Application.StartupPath, "Match.Jpg"));
							}
						}
						g.DrawRectangle(pen1, rXY.X, rXY.Y, rXY.Width, rXY.Height);
						if (PIC.Image != null) PIC.Image.Dispose();
						PIC.Image = image;
						fm.Dispose(); bm.Dispose();
					}
					f1.Dispose(); bb.Dispose();
				}
				w1++;
				// Remaining frame budget, floored at MIN_VALUE_TICK when the frame overran.
				int t_msec = sleepTime - (Environment.TickCount - i);
				if (t_msec < 0) t_msec = MIN_VALUE_TICK;
				msec += Environment.TickCount - i;
				// DoEvents lets clicks, text edits and VideoView's Invoke calls run here; without
				// it, nothing could change M_Mode or SNO while the loop runs.
				Cv2.WaitKey(1);
				Application.DoEvents();
			}
			// Shows the placeholder and closes the capture before any restart, so the same device
			// can be opened again.
			PIC.Image = Image.FromFile("NoVideo.JPG");
			MW = 1170; MH = 570;
			ReSize();
			vi.Release();
			vi.Dispose();
			// A setting changed while the preview ran stopped this loop; it starts again once its
			// capture is closed, and clears restartView as it starts.
			if (restartView) {
				M_Mode = "";
				RecogBarcode(index);
			}
		}
		/// <summary>
		/// Payload for a decode thread: its own crop of the box, a timestamp string, the box side
		/// index and the rotation flag. RecogBarcode does not set p.
		/// </summary>
		public struct vid_View {
			public Mat LoadImg;
			public string vid;
			public int Box;
			public PictureBox p;
			public string BR;
		}
		public struct vid_class {
			public PictureBox p;
			public int idx;
			public int vid;
			public string FourCC;
			public AccusoftBarcodeXpress7.BarcodeXpress aBarCode;
			public AccusoftImagXpress10.ImagXpress imgXp;
			public int x, y, w, h;
			public VideoCapture vi;
			public int FrameWidth, FrameHeight;
			public CheckBox AutoFocus;
			public TextBox tx;
			public TextBox txB;
			public int Box;
			public Button bt;
			public CheckBox rec;
			public TextBox tErr;
			public string courierCode;
			public int CHKMode;
			public string BOXXY;
			public int BoxSize;
			public Mat MCT;
		}
		/// <summary>
		/// Runs on a worker thread. It rotates the crop there, and then decodes inside Invoke, so
		/// the decode and the write to SNO happen on the UI thread while the loop is inside
		/// DoEvents. SNO becomes the first barcode's text or empty.
		/// </summary>
		private void VideoView(object obj) {
			vid_View vid = (vid_View)obj;
			string useBarcodeNumber = "";
			int w1 = int.Parse(vid.vid.Substring(0, 1)) - 1;
			if (vid.BR == "R") Cv2.Rotate(vid.LoadImg, vid.LoadImg, RotateFlags.Rotate90Clockwise);
			this.Invoke(new MethodInvoker(delegate {
				var axbarcodeX2 = new AccusoftBarcodeXpress7.BarcodeXpress();
				axbarcodeX2.BarcodeType = 0;
				var image = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(vid.LoadImg);
				axbarcodeX2.AnalyzeIPicture(IconConverter.GetIPictureDispFromImage(image));
				if (axbarcodeX2.NumBarcodes > 0) {
					for (short i = 0; i < axbarcodeX2.NumBarcodes; i++) {
						axbarcodeX2.GetBarcode(i);
						SNO = "";
						if (axbarcodeX2.BarcodeResult.Length >= 12) {
							SNO = axbarcodeX2.BarcodeResult;
							break;
						}
						else {
							SNO = axbarcodeX2.BarcodeResult;
							break;
						}
					}
				}
				else {
					SNO = "";
				}
			}));
		}

		/// <summary>
		/// Lets through digits and backspace only; pasted text is still handled by the TextChanged
		/// parsing, which treats it as 0 when invalid.
		/// </summary>
		private void tb_Focus_KeyPress(object sender, KeyPressEventArgs e) {
			if (!Char.IsDigit(e.KeyChar) &&
				e.KeyChar != Convert.ToChar(Keys.Back)) {
				e.Handled = true;
			}
		}

		private void tb_Bright_KeyPress(object sender, KeyPressEventArgs e) {
			if (!Char.IsDigit(e.KeyChar) &&
				e.KeyChar != Convert.ToChar(Keys.Back) &&
				e.KeyChar != '-') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Starts the preview for the selected camera; RecogBarcode does not return until the
		/// preview stops, so this handler stays active for that time.
		/// </summary>
		private void frmCameraSetting_Shown(object sender, System.EventArgs e) {
			M_Mode = "P";
			if (cb_CameraName.Text.Length < 1) {
				return;
			}
			M_Mode = "";

			RecogBarcode(cb_CameraName.SelectedIndex);
		}

		/// <summary>
		/// Refuses sizes below 1920 by 1080 and a missing Match.Jpg. Otherwise it copies the
		/// template to the serial's JPG and writes every setting, including the current box as
		/// "x,y,w,h", with FourCC fixed to MJPG. A size text without '*' makes the parse throw.
		/// </summary>
		private void btn_Save_Click(object sender, System.EventArgs e) {
			if (cb_CameraName.Text.Length > 0) {
				if (int.Parse(cb_CameraSize.Text.Split('*')[0]) < 1920 || int.Parse(cb_CameraSize.Text.Split('*')[1]) < 1080) {
					MessageBox.Show("현재 해상도는 사용하실수 없습니다." + Environment.NewLine + "권장 해상도 : 2592 x 1944");
				}
				else if (!System.IO.File.Exists("Match.Jpg")) {
					MessageBox.Show("Q마크 위치등록이 누락되었습니다." + Environment.NewLine + "마우스 드래그를 이용하여 Q마크 위치를 등록하세요");
				}
				else {
					System.IO.File.Copy("Match.Jpg", main.dicDevice[cb_CameraName.Text].SerialNumber + ".JPG", true);
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "AutoFocus", ((cb_AutoFocus.Checked) ? "true" : "false"), Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "FourCC", "MJPG", Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "ATX", tb_Focus.Text, Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "BTX", tb_Bright.Text, Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "VCHK", "true", Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "Size", cb_CameraSize.Text, Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "Box", cboXY.Text, Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "BoxSize", cbo_DetectSize.Text, Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "MIMG", main.dicDevice[cb_CameraName.Text].SerialNumber + ".JPG", Application.StartupPath + "\\CAMSet.ini");
					IniFile._iniWrite(main.dicDevice[cb_CameraName.Text].SerialNumber, "BOXXY", rXY.X.ToString() + "," + rXY.Y.ToString() + "," + rXY.Width.ToString() + "," + rXY.Height.ToString(), Application.StartupPath + "\\CAMSet.ini");
					MessageBox.Show("저장되었습니다");
				}
			}
		}




		/// <summary>
		/// Stops the preview loop before closing; FormClosing also sets "P" for other ways of
		/// closing.
		/// </summary>
		private void btn_Close_Click(object sender, System.EventArgs e) {
			M_Mode = "P";
			Close();
		}

		/// <summary>
		/// Each radio handler sets the side index (0 top, 1 bottom, 2 left, 3 right) and recomputes
		/// the box. CheckedChanged also fires when a radio is unchecked.
		/// </summary>
		private void rb_Top_CheckedChanged(object sender, EventArgs e) {
			cboXY.SelectedIndex = 0;
			SetBoxIndex();
		}

		private void rb_Bottom_CheckedChanged(object sender, EventArgs e) {
			cboXY.SelectedIndex = 1;
			SetBoxIndex();
		}

		private void rb_Left_CheckedChanged(object sender, EventArgs e) {
			cboXY.SelectedIndex = 2;
			SetBoxIndex();
		}

		private void rb_Right_CheckedChanged(object sender, EventArgs e) {
			cboXY.SelectedIndex = 3;
			SetBoxIndex();
		}

		private void cb_AutoFocus_CheckedChanged(object sender, EventArgs e) {
			cb_AutoFocus.Focus();
			cb_AutoFocus.Invalidate();
			if (cb_AutoFocus.Checked) {
				tb_Focus.Enabled = false;
				trackBar_Focus.Enabled = false;

				bool isRestart = false;
				if (M_Mode == "") {
					M_Mode = "P";
					isRestart = true;
				}
				// The preview sets auto focus on the capture it opens; dicCamera may hold no capture.
				if (dicCamera.TryGetValue(cb_CameraName.SelectedIndex, out VideoCapture camera) && camera != null) camera.AutoFocus = true;
				// The running preview is further down this call stack: it ends and starts again.
				if (isRestart) restartView = true;
			}
			else {
				// Re-enables manual focus and marks the typed value to be pushed to the camera on
				// the next frame.
				tb_Focus.Enabled = true;
				trackBar_Focus.Enabled = true;
				focusChange = true;
			}
		}

		/// <summary>
		/// A running preview is stopped and restarted so the new size is requested from the text at
		/// capture start.
		/// </summary>
		private void cb_CameraSize_SelectedIndexChanged(object sender, EventArgs e) {
			bool isRestart = false;
			if (M_Mode == "") {
				M_Mode = "P";
				isRestart = true;
			}

			// The running preview is further down this call stack: it ends and starts again.
			if (isRestart) restartView = true;
		}


		/// <summary>
		/// Zeroes every column, then gives the chosen column the full table width: 0 shows only the
		/// preview and 1 only the settings panel; any other value leaves all columns at 0.
		/// </summary>
		private void FillTableLayout(int packSeq) {
			int col;
			int leftColPanel = -1;

			switch (packSeq) {
				// Left Column's Panel
				case 0:
					leftColPanel = 0;
					break;
				// Right Column's Panel
				case 1:
					leftColPanel = 1;
					break;
			}

			for (col = 0; col < tableLayoutPanel1.ColumnCount; col++) {
				tableLayoutPanel1.ColumnStyles[col].Width = 0;
				tableLayoutPanel1.RowStyles[0].Height = 0;
			}

			for (col = 0; col < 2; col++) {
				if (col == leftColPanel) {
					tableLayoutPanel1.ColumnStyles[leftColPanel].Width = tableLayoutPanel1.Width;
					tableLayoutPanel1.RowStyles[0].Height = tableLayoutPanel1.Height;
				}
			}

			isDefaultView = false;
		}




		/// <summary>
		/// Restores the side-by-side layout with a 264-wide settings column. The row height is set
		/// twice, and the second value, table height minus pan1 height, is the one kept.
		/// </summary>
		private void DefaultTableLayout() {
			tableLayoutPanel1.ColumnStyles[1].Width = 264;
			tableLayoutPanel1.RowStyles[0].Height = pan1.Height;
			tableLayoutPanel1.ColumnStyles[0].Width = tableLayoutPanel1.Width - pan1.Width;
			tableLayoutPanel1.RowStyles[0].Height = tableLayoutPanel1.Height - pan1.Height;
			isDefaultView = true;
		}



		/// <summary>
		/// Double-clicking the preview toggles between the full preview and the normal layout.
		/// </summary>
		private void PIC_DoubleClick(object sender, EventArgs e) {
			if (isDefaultView) FillTableLayout(0);
			else DefaultTableLayout();
		}

		/// <summary>
		/// Runs the preview inside this click; the button states are set first because the call
		/// returns only when the loop ends.
		/// </summary>
		private void btn_Start_Click(object sender, System.EventArgs e) {
			if (cb_CameraName.SelectedIndex < 0) return;
			btn_Pause.Enabled = true;
			btn_Start.Enabled = false;
			main.SetButtonEnableStyle(btn_Pause, true);
			main.SetButtonEnableStyle(btn_Start, false);
			M_Mode = "";
			RecogBarcode(cb_CameraName.SelectedIndex);
		}

		/// <summary>
		/// Stopping works by setting M_Mode; the running loop notices it on its next pass and
		/// releases the camera.
		/// </summary>
		private void btn_Pause_Click(object sender, System.EventArgs e) {
			M_Mode = "P";
			PIC.Image = Image.FromFile("NoVideo.JPG");
			MW = 1170; MH = 570;
			ReSize();
			btn_Pause.Enabled = false;
			btn_Start.Enabled = true;
			main.SetButtonEnableStyle(btn_Pause, false);
			main.SetButtonEnableStyle(btn_Start, true);
		}


		/// <summary>
		/// Computes rXY from the chosen side and size, where medium and large add 75 and 150
		/// pixels. Top and bottom boxes are W wide and start at W/2, which centres them. At
		/// 2592*1944 the top box is 648,1,1296,776 for small. It does nothing while M_Mode is "P",
		/// and an unselected side falls back to top.
		/// </summary>
		private void SetBoxIndex() {
			if (M_Mode == "P") return;

			if (cboXY.SelectedIndex == -1) cboXY.SelectedIndex = 0;
			switch (cboXY.SelectedIndex) {
				case 0:
					switch (cbo_DetectSize.Text) {
						case "소":
							rXY.X = W / 2;
							rXY.Y = 1;
							rXY.Width = W;
							rXY.Height = H;
							Rot = "";
							break;
						case "중":
							rXY.X = W / 2;
							rXY.Y = 1;
							rXY.Width = W;
							rXY.Height = H + 75;
							Rot = "";
							break;
						case "대":
							rXY.X = W / 2;
							rXY.Y = 1;
							rXY.Width = W;
							rXY.Height = H + 150;
							Rot = "";
							break;
						default:
							rXY.X = W / 2;
							rXY.Y = 1;
							rXY.Width = W;
							rXY.Height = H;
							Rot = "";
							break;
					}
					break;
				case 1:
					switch (cbo_DetectSize.Text) {
						case "소":
							rXY.X = W / 2;
							rXY.Y = LoadImg.Height - H;
							rXY.Width = LoadImg.Width / 2;
							rXY.Height = LoadImg.Height / 5 * 2;
							Rot = "";
							break;
						case "중":
							rXY.X = W / 2;
							rXY.Y = LoadImg.Height - H - 75;
							rXY.Width = LoadImg.Width / 2;
							rXY.Height = LoadImg.Height / 5 * 2 + 75;
							Rot = "";
							break;
						case "대":
							rXY.X = W / 2;
							rXY.Y = LoadImg.Height - H - 150;
							rXY.Width = LoadImg.Width / 2;
							rXY.Height = LoadImg.Height / 5 * 2 + 150;
							Rot = "";
							break;
						default:
							rXY.X = W / 2;
							rXY.Y = LoadImg.Height - H;
							rXY.Width = LoadImg.Width / 2;
							rXY.Height = LoadImg.Height / 5 * 2;
							Rot = "";
							break;
					}
					break;
				// Left boxes are H*1.25 wide, or H*1.5 when height/width is below 0.7, and then
				// trimmed. At 2592*1944 (ratio 0.75, fractions 1/3): width 776 + 194 = 970 minus
				// 323 gives 647, Y = 324 and height 1944 - 648 = 1296.
				case 2:
					switch (cbo_DetectSize.Text) {
						case "소":
							rXY.X = 1;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width = (H + (H / 4)); if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						case "중":
							rXY.X = 1;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width =	(H + (H / 4)); if (((LoadImg.Height * 1.0) / LoadImg.Width) <0.7) rXY.Width = (H + (H / 2));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub); rXY.Width += 75;
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						case "대":
							rXY.X = 1;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width = (H + (H / 4)); if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub); rXY.Width += 150;
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						default:
							rXY.X = 1;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width = (H + (H / 4)); if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
					}
					break;
				// Right boxes use the same size as left boxes but end at the frame's right edge;
				// for medium and large, X moves left by the extra pixels before the width grows by
				// them.
				case 3:
					switch (cbo_DetectSize.Text) {
						case "소":
							if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							else
								rXY.Width = (H + (H / 4));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.X = LoadImg.Width - rXY.Width;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						case "중":
							if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							else
								rXY.Width = (H + (H / 4));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.X = LoadImg.Width - rXY.Width - 75;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width += 75;
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						case "대":
							if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							else
								rXY.Width = (H + (H / 4));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.X = LoadImg.Width - rXY.Width - 150;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Width += 150;
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
						default:
							if (((LoadImg.Height * 1.0) / LoadImg.Width) < 0.7) rXY.Width = (H + (H / 2));
							else
								rXY.Width = (H + (H / 4));
							rXY.Width -= (int)(rXY.Width * perBoxWidthSub);
							rXY.X = LoadImg.Width - rXY.Width;
							rXY.Y = (int)(LoadImg.Height * perBoxHeightSub / 2);
							rXY.Height = LoadImg.Height - (int)(LoadImg.Height * perBoxHeightSub);
							Rot = "R";
							break;
					}
					break;
			}

		}

		private void btn_Start_MouseEnter(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Start, true);
		}

		private void btn_Start_MouseLeave(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Start, false);
		}

		private void btn_Pause_MouseEnter(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Pause, true);
		}

		private void btn_Pause_MouseLeave(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Pause, false);
		}

		private void btn_Save_MouseEnter(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Save, true);
		}

		private void btn_Save_MouseLeave(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Save, false);
		}

		private void butEXIT_MouseEnter(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(butEXIT, true);
		}

		private void butEXIT_MouseLeave(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(butEXIT, false);
		}

		private void frmCameraSetting_FormClosing(object sender, FormClosingEventArgs e) {
			M_Mode = "P";
		}

		private void btn_Detail_MouseEnter(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Detail, true);
		}

		private void btn_Detail_MouseLeave(object sender, System.EventArgs e) {
			main.SetButtonEnterStyle(btn_Detail, false);
		}

		/// <summary>
		/// Works only while the preview runs. It stops the loop and flags a restart that opens the
		/// driver's settings dialog.
		/// </summary>
		private void btn_Detail_Click(object sender, System.EventArgs e) {
			if (M_Mode != "") return;
			M_Mode = "P";
			Cv2.WaitKey(100);
			detailView = true;
			restartView = true;
		}

		/// <summary>
		/// Clearing this makes the loop recompute the box on its next frame once the saved BOXXY
		/// has been used.
		/// </summary>
		private void cbo_DetectSize_SelectedIndexChanged(object sender, EventArgs e) {
			loadComplete = false;
		}

		/// <summary>
		/// Toggles the automatic focus search; searching decodes on every frame (viewCnt 1), and
		/// stopping returns to every third frame.
		/// </summary>
		private void button1_Click(object sender, EventArgs e) {
			if (button1.Text == "자동검색") {
				button1.Text = "검색중지";
				AutoChkMode = "S";
				viewCnt = 1;
			}
			else {
				button1.Text = "자동검색";
				AutoChkMode = "";
				viewCnt = 3;
			}
		}

		/// <summary>
		/// Steps focus down by 5 with a floor of 0; the plus button has no cap here because
		/// tb_Focus_TextChanged clamps to the slider maximum. These handlers throw if the box is
		/// empty.
		/// </summary>
		private void btF1_Click(object sender, EventArgs e) {
			if (int.Parse(tb_Focus.Text) - 5 > 0) tb_Focus.Text = (int.Parse(tb_Focus.Text) - 5).ToString(); else tb_Focus.Text = "0";
		}

		private void btF2_Click(object sender, EventArgs e) {
			tb_Focus.Text = (int.Parse(tb_Focus.Text) + 5).ToString();
		}

		private void btB1_Click(object sender, EventArgs e) {
			tb_Bright.Text = (int.Parse(tb_Bright.Text) - 5).ToString();
		}

		private void btB2_Click(object sender, EventArgs e) {
			tb_Bright.Text = (int.Parse(tb_Bright.Text) + 5).ToString();
		}

		/// <summary>
		/// Converts a PictureBox point to frame pixels: MW * (e.X / (MW * ps)) equals e.X / ps,
		/// rounded by the "00000" format. With ps 0.4, e.X 100 gives 250.
		/// </summary>
		private void PIC_MouseDown(object sender, MouseEventArgs e) {
			GRMODE = "G";
			Mrect.X = int.Parse((MW * (e.X / (MW * ps))).ToString("00000"));
			Mrect.Y = int.Parse((MH * (e.Y / (MH * ps))).ToString("00000"));
		}

		/// <summary>
		/// Width and height are the current point minus the press point, both in frame pixels.
		/// </summary>
		private void PIC_MouseMove(object sender, MouseEventArgs e) {
			try {
				if (GRMODE == "G") {
					Mrect.Width = int.Parse((MW * (e.X / (MW * ps))).ToString("00000"));
					Mrect.Height = int.Parse((MH * (e.Y / (MH * ps))).ToString("00000"));
					Mrect.Width -= Mrect.X;
					Mrect.Height -= Mrect.Y;
				}
			}
			catch (Exception er) {
				MessageBox.Show(er.Message);
			}
		}

		/// <summary>
		/// "S" tells the loop to save this rectangle as the new template on its next frame.
		/// </summary>
		private void PIC_MouseUp(object sender, MouseEventArgs e) {
			GRMODE = "S";
			try {
				Mrect.Width = int.Parse((MW * (e.X / (MW * ps))).ToString("00000"));
				Mrect.Height = int.Parse((MH * (e.Y / (MH * ps))).ToString("00000"));
				Mrect.Width -= Mrect.X;
				Mrect.Height -= Mrect.Y;
			}
			catch (Exception er) {
				MessageBox.Show(er.Message);
			}
		}

		/// <summary>
		/// Scales the PictureBox to fit the panel, by width for landscape sizes and by height
		/// otherwise. For the 1170 by 570 placeholder and a 1030-wide panel, ps is about 0.88,
		/// giving 1030 by 502.
		/// </summary>
		private void ReSize() {
			int x = 0;
			int y = 0;
			if (MW == 0 || MH == 0) {
				MW = 1170;
				MH = 570;
			}
			x = MW;
			y = MH;
			PIC.Left = 0;
			PIC.Top = 0;
			PIC.SizeMode = PictureBoxSizeMode.StretchImage;

			if (x > y) {
				ps = panPIC.Width / (x * 1.0);
			}
			else {
				ps = panPIC.Height / (y * 1.0);
			}
			x = int.Parse((x * (ps)).ToString("0000"));
			y = int.Parse((y * (ps)).ToString("0000"));
			PIC.Width = x - PIC.Left;
			PIC.Height = y - PIC.Top;
		}

		private void frmCameraSetting_Resize(object sender, EventArgs e) {
			if (MW == 0) {
				MW = 1170;
				MH = 570;
			}
			ReSize();
		}

		private void butT_Click(object sender, EventArgs e) {
			BoxMove("T");
		}

		private void butB_Click(object sender, EventArgs e) {
			BoxMove("B");
		}

		private void butL_Click(object sender, EventArgs e) {
			BoxMove("L");
		}

		private void butR_Click(object sender, EventArgs e) {
			BoxMove("R");
		}
		/// <summary>
		/// Top and bottom boxes move only sideways and left and right boxes only vertically, in
		/// 10-pixel steps. The box is clamped to 1 at the near edges and to MW or MH minus its size
		/// minus 1 at the far edges.
		/// </summary>
		private void BoxMove(string Mode) {
			if (Mode == "T" && (cboXY.SelectedIndex == 0 || cboXY.SelectedIndex == 1)) return;
			if (Mode == "B" && (cboXY.SelectedIndex == 0 || cboXY.SelectedIndex == 1)) return;
			if (Mode == "L" && (cboXY.SelectedIndex == 2 || cboXY.SelectedIndex == 3)) return;
			if (Mode == "R" && (cboXY.SelectedIndex == 2 || cboXY.SelectedIndex == 3)) return;

			switch (Mode) {
				case "T":
					rXY.Y -= 10;
					break;
				case "B":
					rXY.Y += 10;
					break;
				case "L":
					rXY.X -= 10;
					break;
				case "R":
					rXY.X += 10;
					break;

			}
			if (rXY.X < 0) rXY.X = 1;
			if (rXY.Y < 0) rXY.Y = 1;
			if (rXY.X + rXY.Width > MW) rXY.X = MW - rXY.Width-1;
			if (rXY.Y + rXY.Height > MH) rXY.Y = MH - rXY.Height-1;

		}

		/// <summary>
		/// Disposes the designer container, then the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the preview panel sits in column 0 and the settings panel pan1 in
		/// column 1, and every handler above is attached here. The ±1000 slider ranges set here are
		/// replaced when a camera is picked.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCameraSetting));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pan1 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.cb_Format = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.butB = new System.Windows.Forms.Button();
			this.butT = new System.Windows.Forms.Button();
			this.butR = new System.Windows.Forms.Button();
			this.butL = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.btn_Detail = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.rb_Right = new System.Windows.Forms.RadioButton();
			this.rb_Left = new System.Windows.Forms.RadioButton();
			this.rb_Bottom = new System.Windows.Forms.RadioButton();
			this.rb_Top = new System.Windows.Forms.RadioButton();
			this.cb_AutoFocus = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tb_Bright = new System.Windows.Forms.TextBox();
			this.tb_Focus = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBar_Bright = new System.Windows.Forms.TrackBar();
			this.trackBar_Focus = new System.Windows.Forms.TrackBar();
			this.btB2 = new System.Windows.Forms.Button();
			this.btF2 = new System.Windows.Forms.Button();
			this.btB1 = new System.Windows.Forms.Button();
			this.btF1 = new System.Windows.Forms.Button();
			this.cboXY = new System.Windows.Forms.ComboBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.cb_CameraSize = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cb_CameraName = new System.Windows.Forms.ComboBox();
			this.cbo_DetectSize = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_Save = new System.Windows.Forms.Button();
			this.butEXIT = new System.Windows.Forms.Button();
			this.btn_Start = new System.Windows.Forms.Button();
			this.btn_Pause = new System.Windows.Forms.Button();
			this.cb_Size = new System.Windows.Forms.ComboBox();
			this.panPIC = new System.Windows.Forms.Panel();
			this.PIC = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.pan1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Bright)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Focus)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panPIC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PIC)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1036F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 268F));
			this.tableLayoutPanel1.Controls.Add(this.pan1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panPIC, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1300, 782);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// pan1
			// 
			this.pan1.BackColor = System.Drawing.Color.FromArgb(13, 69, 118);
			this.pan1.Controls.Add(this.label11);
			this.pan1.Controls.Add(this.cb_Format);
			this.pan1.Controls.Add(this.panel1);
			this.pan1.Controls.Add(this.cboXY);
			this.pan1.Controls.Add(this.panel3);
			this.pan1.Controls.Add(this.label2);
			this.pan1.Controls.Add(this.panel2);
			this.pan1.Controls.Add(this.cb_Size);
			this.pan1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pan1.Location = new System.Drawing.Point(1039, 3);
			this.pan1.Name = "pan1";
			this.pan1.Size = new System.Drawing.Size(262, 776);
			this.pan1.TabIndex = 94;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label11.ForeColor = System.Drawing.Color.White;
			this.label11.Location = new System.Drawing.Point(0, 472);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(251, 204);
			this.label11.TabIndex = 114;
			this.label11.Text = resources.GetString("label11.Text");
			// 
			// cb_Format
			// 
			this.cb_Format.Enabled = false;
			this.cb_Format.FormattingEnabled = true;
			this.cb_Format.Items.AddRange(new object[] {
			"MJPG",
			"YUY2"});
			this.cb_Format.Location = new System.Drawing.Point(157, 659);
			this.cb_Format.Name = "cb_Format";
			this.cb_Format.Size = new System.Drawing.Size(90, 20);
			this.cb_Format.TabIndex = 74;
			this.cb_Format.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.butB);
			this.panel1.Controls.Add(this.butT);
			this.panel1.Controls.Add(this.butR);
			this.panel1.Controls.Add(this.butL);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.btn_Detail);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.rb_Right);
			this.panel1.Controls.Add(this.rb_Left);
			this.panel1.Controls.Add(this.rb_Bottom);
			this.panel1.Controls.Add(this.rb_Top);
			this.panel1.Controls.Add(this.cb_AutoFocus);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.tb_Bright);
			this.panel1.Controls.Add(this.tb_Focus);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.trackBar_Bright);
			this.panel1.Controls.Add(this.trackBar_Focus);
			this.panel1.Controls.Add(this.btB2);
			this.panel1.Controls.Add(this.btF2);
			this.panel1.Controls.Add(this.btB1);
			this.panel1.Controls.Add(this.btF1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 130);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(262, 342);
			this.panel1.TabIndex = 112;
			// 
			// butB
			// 
			this.butB.Location = new System.Drawing.Point(94, 93);
			this.butB.Name = "butB";
			this.butB.Size = new System.Drawing.Size(70, 20);
			this.butB.TabIndex = 121;
			this.butB.Text = "▼";
			this.butB.UseVisualStyleBackColor = true;
			this.butB.Click += new System.EventHandler(this.butB_Click);
			// 
			// butT
			// 
			this.butT.Location = new System.Drawing.Point(94, 64);
			this.butT.Name = "butT";
			this.butT.Size = new System.Drawing.Size(70, 20);
			this.butT.TabIndex = 121;
			this.butT.Text = "▲";
			this.butT.UseVisualStyleBackColor = true;
			this.butT.Click += new System.EventHandler(this.butT_Click);
			// 
			// butR
			// 
			this.butR.Location = new System.Drawing.Point(169, 75);
			this.butR.Name = "butR";
			this.butR.Size = new System.Drawing.Size(70, 20);
			this.butR.TabIndex = 121;
			this.butR.Text = "▶";
			this.butR.UseVisualStyleBackColor = true;
			this.butR.Click += new System.EventHandler(this.butR_Click);
			// 
			// butL
			// 
			this.butL.Location = new System.Drawing.Point(17, 75);
			this.butL.Name = "butL";
			this.butL.Size = new System.Drawing.Size(70, 20);
			this.butL.TabIndex = 121;
			this.butL.Text = "◀";
			this.butL.UseVisualStyleBackColor = true;
			this.butL.Click += new System.EventHandler(this.butL_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(92, 152);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 20);
			this.button1.TabIndex = 119;
			this.button1.Text = "자동검색";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btn_Detail
			// 
			this.btn_Detail.BackColor = System.Drawing.Color.Transparent;
			this.btn_Detail.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btn_Detail.FlatAppearance.BorderSize = 3;
			this.btn_Detail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn_Detail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Detail.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold);
			this.btn_Detail.ForeColor = System.Drawing.Color.White;
			this.btn_Detail.Location = new System.Drawing.Point(73, 284);
			this.btn_Detail.Name = "btn_Detail";
			this.btn_Detail.Size = new System.Drawing.Size(107, 38);
			this.btn_Detail.TabIndex = 116;
			this.btn_Detail.TabStop = false;
			this.btn_Detail.Text = "상세설정";
			this.btn_Detail.UseVisualStyleBackColor = false;
			this.btn_Detail.Visible = false;
			this.btn_Detail.Click += new System.EventHandler(this.btn_Detail_Click);
			this.btn_Detail.MouseEnter += new System.EventHandler(this.btn_Detail_MouseEnter);
			this.btn_Detail.MouseLeave += new System.EventHandler(this.btn_Detail_MouseLeave);
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(7, 228);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(222, 29);
			this.label9.TabIndex = 115;
			this.label9.Text = "어둡거나 너무 밝은 환경에서 촬영할때 영상 밝기를 조정하세요";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(9, 116);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(220, 27);
			this.label8.TabIndex = 114;
			this.label8.Text = "운송장의 글자가 뚜렷하게 보이도록 포커스를 조정하세요";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(7, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(203, 12);
			this.label7.TabIndex = 113;
			this.label7.Text = "운송장이 올려질 공간을 선택하세요";
			// 
			// rb_Right
			// 
			this.rb_Right.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_Right.AutoSize = true;
			this.rb_Right.Location = new System.Drawing.Point(215, 36);
			this.rb_Right.Name = "rb_Right";
			this.rb_Right.Size = new System.Drawing.Size(27, 22);
			this.rb_Right.TabIndex = 112;
			this.rb_Right.Text = "우";
			this.rb_Right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb_Right.UseVisualStyleBackColor = true;
			this.rb_Right.CheckedChanged += new System.EventHandler(this.rb_Right_CheckedChanged);
			// 
			// rb_Left
			// 
			this.rb_Left.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_Left.AutoSize = true;
			this.rb_Left.Location = new System.Drawing.Point(174, 36);
			this.rb_Left.Name = "rb_Left";
			this.rb_Left.Size = new System.Drawing.Size(27, 22);
			this.rb_Left.TabIndex = 111;
			this.rb_Left.Text = "좌";
			this.rb_Left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb_Left.UseVisualStyleBackColor = true;
			this.rb_Left.CheckedChanged += new System.EventHandler(this.rb_Left_CheckedChanged);
			// 
			// rb_Bottom
			// 
			this.rb_Bottom.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_Bottom.AutoSize = true;
			this.rb_Bottom.Location = new System.Drawing.Point(133, 36);
			this.rb_Bottom.Name = "rb_Bottom";
			this.rb_Bottom.Size = new System.Drawing.Size(27, 22);
			this.rb_Bottom.TabIndex = 110;
			this.rb_Bottom.Text = "하";
			this.rb_Bottom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb_Bottom.UseVisualStyleBackColor = true;
			this.rb_Bottom.CheckedChanged += new System.EventHandler(this.rb_Bottom_CheckedChanged);
			// 
			// rb_Top
			// 
			this.rb_Top.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_Top.AutoSize = true;
			this.rb_Top.Checked = true;
			this.rb_Top.Location = new System.Drawing.Point(92, 36);
			this.rb_Top.Name = "rb_Top";
			this.rb_Top.Size = new System.Drawing.Size(27, 22);
			this.rb_Top.TabIndex = 109;
			this.rb_Top.TabStop = true;
			this.rb_Top.Text = "상";
			this.rb_Top.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb_Top.UseVisualStyleBackColor = true;
			this.rb_Top.CheckedChanged += new System.EventHandler(this.rb_Top_CheckedChanged);
			// 
			// cb_AutoFocus
			// 
			this.cb_AutoFocus.AutoSize = true;
			this.cb_AutoFocus.ForeColor = System.Drawing.Color.White;
			this.cb_AutoFocus.Location = new System.Drawing.Point(126, 153);
			this.cb_AutoFocus.Name = "cb_AutoFocus";
			this.cb_AutoFocus.Size = new System.Drawing.Size(48, 16);
			this.cb_AutoFocus.TabIndex = 108;
			this.cb_AutoFocus.Text = "자동";
			this.cb_AutoFocus.UseVisualStyleBackColor = true;
			this.cb_AutoFocus.Visible = false;
			this.cb_AutoFocus.CheckedChanged += new System.EventHandler(this.cb_AutoFocus_CheckedChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(12, 42);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 92;
			this.label6.Text = "운송장위치";
			// 
			// tb_Bright
			// 
			this.tb_Bright.Location = new System.Drawing.Point(186, 258);
			this.tb_Bright.Name = "tb_Bright";
			this.tb_Bright.Size = new System.Drawing.Size(56, 21);
			this.tb_Bright.TabIndex = 81;
			this.tb_Bright.Text = "0";
			this.tb_Bright.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tb_Bright.TextChanged += new System.EventHandler(this.tb_Bright_TextChanged);
			this.tb_Bright.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Bright_KeyPress);
			// 
			// tb_Focus
			// 
			this.tb_Focus.Location = new System.Drawing.Point(186, 151);
			this.tb_Focus.Name = "tb_Focus";
			this.tb_Focus.Size = new System.Drawing.Size(56, 21);
			this.tb_Focus.TabIndex = 77;
			this.tb_Focus.Text = "0";
			this.tb_Focus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tb_Focus.TextChanged += new System.EventHandler(this.tb_Focus_TextChanged);
			this.tb_Focus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Focus_KeyPress);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(15, 155);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 92;
			this.label4.Text = "포 커 스";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(15, 261);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 12);
			this.label5.TabIndex = 92;
			this.label5.Text = "영상 밝기";
			// 
			// trackBar_Bright
			// 
			this.trackBar_Bright.Location = new System.Drawing.Point(30, 284);
			this.trackBar_Bright.Maximum = 1000;
			this.trackBar_Bright.Minimum = -1000;
			this.trackBar_Bright.Name = "trackBar_Bright";
			this.trackBar_Bright.Size = new System.Drawing.Size(190, 45);
			this.trackBar_Bright.TabIndex = 107;
			this.trackBar_Bright.Scroll += new System.EventHandler(this.trackBar_Bright_Scroll);
			// 
			// trackBar_Focus
			// 
			this.trackBar_Focus.Location = new System.Drawing.Point(29, 181);
			this.trackBar_Focus.Maximum = 1000;
			this.trackBar_Focus.Minimum = -1000;
			this.trackBar_Focus.Name = "trackBar_Focus";
			this.trackBar_Focus.Size = new System.Drawing.Size(191, 45);
			this.trackBar_Focus.SmallChange = 5;
			this.trackBar_Focus.TabIndex = 106;
			this.trackBar_Focus.Scroll += new System.EventHandler(this.trackBarFocus_Scroll);
			// 
			// btB2
			// 
			this.btB2.Location = new System.Drawing.Point(221, 291);
			this.btB2.Name = "btB2";
			this.btB2.Size = new System.Drawing.Size(21, 22);
			this.btB2.TabIndex = 120;
			this.btB2.Text = "+";
			this.btB2.UseVisualStyleBackColor = true;
			this.btB2.Click += new System.EventHandler(this.btB2_Click);
			// 
			// btF2
			// 
			this.btF2.Location = new System.Drawing.Point(221, 186);
			this.btF2.Name = "btF2";
			this.btF2.Size = new System.Drawing.Size(21, 22);
			this.btF2.TabIndex = 120;
			this.btF2.Text = "+";
			this.btF2.UseVisualStyleBackColor = true;
			this.btF2.Click += new System.EventHandler(this.btF2_Click);
			// 
			// btB1
			// 
			this.btB1.Location = new System.Drawing.Point(6, 291);
			this.btB1.Name = "btB1";
			this.btB1.Size = new System.Drawing.Size(21, 22);
			this.btB1.TabIndex = 120;
			this.btB1.Text = "-";
			this.btB1.UseVisualStyleBackColor = true;
			this.btB1.Click += new System.EventHandler(this.btB1_Click);
			// 
			// btF1
			// 
			this.btF1.Location = new System.Drawing.Point(6, 186);
			this.btF1.Name = "btF1";
			this.btF1.Size = new System.Drawing.Size(21, 22);
			this.btF1.TabIndex = 120;
			this.btF1.Text = "-";
			this.btF1.UseVisualStyleBackColor = true;
			this.btF1.Click += new System.EventHandler(this.btF1_Click);
			// 
			// cboXY
			// 
			this.cboXY.FormattingEnabled = true;
			this.cboXY.Items.AddRange(new object[] {
			"상",
			"하",
			"좌",
			"우"});
			this.cboXY.Location = new System.Drawing.Point(78, 690);
			this.cboXY.Name = "cboXY";
			this.cboXY.Size = new System.Drawing.Size(157, 20);
			this.cboXY.TabIndex = 111;
			this.cboXY.Visible = false;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(13, 69, 118);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Controls.Add(this.cb_CameraSize);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.cb_CameraName);
			this.panel3.Controls.Add(this.cbo_DetectSize);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 48);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(262, 82);
			this.panel3.TabIndex = 97;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(9, 36);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(41, 12);
			this.label10.TabIndex = 93;
			this.label10.Text = "해상도";
			// 
			// cb_CameraSize
			// 
			this.cb_CameraSize.FormattingEnabled = true;
			this.cb_CameraSize.Items.AddRange(new object[] {
			"4096*2160",
			"3840*2160",
			"2592*1944",
			"2560*1440",
			"1920*1080"});
			this.cb_CameraSize.Location = new System.Drawing.Point(56, 31);
			this.cb_CameraSize.Name = "cb_CameraSize";
			this.cb_CameraSize.Size = new System.Drawing.Size(179, 20);
			this.cb_CameraSize.TabIndex = 92;
			this.cb_CameraSize.SelectedIndexChanged += new System.EventHandler(this.cb_CameraSize_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(9, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 91;
			this.label1.Text = "카메라";
			// 
			// cb_CameraName
			// 
			this.cb_CameraName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_CameraName.FormattingEnabled = true;
			this.cb_CameraName.Location = new System.Drawing.Point(56, 5);
			this.cb_CameraName.Name = "cb_CameraName";
			this.cb_CameraName.Size = new System.Drawing.Size(179, 20);
			this.cb_CameraName.TabIndex = 90;
			this.cb_CameraName.SelectedIndexChanged += new System.EventHandler(this.cboVDNM_SelectedIndexChanged);
			// 
			// cbo_DetectSize
			// 
			this.cbo_DetectSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbo_DetectSize.FormattingEnabled = true;
			this.cbo_DetectSize.Items.AddRange(new object[] {
			"소",
			"중",
			"대"});
			this.cbo_DetectSize.Location = new System.Drawing.Point(157, 58);
			this.cbo_DetectSize.Name = "cbo_DetectSize";
			this.cbo_DetectSize.Size = new System.Drawing.Size(78, 20);
			this.cbo_DetectSize.TabIndex = 118;
			this.cbo_DetectSize.SelectedIndexChanged += new System.EventHandler(this.cbo_DetectSize_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(9, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 117;
			this.label3.Text = "운송장크기";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(69, 482);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 92;
			this.label2.Text = "화면크기";
			this.label2.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_Save);
			this.panel2.Controls.Add(this.butEXIT);
			this.panel2.Controls.Add(this.btn_Start);
			this.panel2.Controls.Add(this.btn_Pause);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(262, 48);
			this.panel2.TabIndex = 113;
			// 
			// btn_Save
			// 
			this.btn_Save.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btn_Save.FlatAppearance.BorderSize = 3;
			this.btn_Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Save.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold);
			this.btn_Save.ForeColor = System.Drawing.Color.White;
			this.btn_Save.Location = new System.Drawing.Point(134, 6);
			this.btn_Save.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(55, 38);
			this.btn_Save.TabIndex = 117;
			this.btn_Save.TabStop = false;
			this.btn_Save.Text = "저장";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			this.btn_Save.MouseEnter += new System.EventHandler(this.btn_Save_MouseEnter);
			this.btn_Save.MouseLeave += new System.EventHandler(this.btn_Save_MouseLeave);
			// 
			// butEXIT
			// 
			this.butEXIT.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.butEXIT.FlatAppearance.BorderSize = 3;
			this.butEXIT.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.butEXIT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butEXIT.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold);
			this.butEXIT.ForeColor = System.Drawing.Color.White;
			this.butEXIT.Location = new System.Drawing.Point(194, 6);
			this.butEXIT.Name = "butEXIT";
			this.butEXIT.Size = new System.Drawing.Size(55, 38);
			this.butEXIT.TabIndex = 116;
			this.butEXIT.TabStop = false;
			this.butEXIT.Text = "종료";
			this.butEXIT.UseVisualStyleBackColor = true;
			this.butEXIT.Click += new System.EventHandler(this.btn_Close_Click);
			this.butEXIT.MouseEnter += new System.EventHandler(this.butEXIT_MouseEnter);
			this.butEXIT.MouseLeave += new System.EventHandler(this.butEXIT_MouseLeave);
			// 
			// btn_Start
			// 
			this.btn_Start.BackColor = System.Drawing.Color.Transparent;
			this.btn_Start.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btn_Start.FlatAppearance.BorderSize = 3;
			this.btn_Start.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn_Start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Start.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold);
			this.btn_Start.ForeColor = System.Drawing.Color.White;
			this.btn_Start.Location = new System.Drawing.Point(9, 6);
			this.btn_Start.Name = "btn_Start";
			this.btn_Start.Size = new System.Drawing.Size(55, 38);
			this.btn_Start.TabIndex = 114;
			this.btn_Start.TabStop = false;
			this.btn_Start.Text = "시작";
			this.btn_Start.UseVisualStyleBackColor = false;
			this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
			this.btn_Start.MouseEnter += new System.EventHandler(this.btn_Start_MouseEnter);
			this.btn_Start.MouseLeave += new System.EventHandler(this.btn_Start_MouseLeave);
			// 
			// btn_Pause
			// 
			this.btn_Pause.BackColor = System.Drawing.Color.Transparent;
			this.btn_Pause.Enabled = false;
			this.btn_Pause.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btn_Pause.FlatAppearance.BorderSize = 3;
			this.btn_Pause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.btn_Pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Pause.Font = new System.Drawing.Font("굴림", 11F, System.Drawing.FontStyle.Bold);
			this.btn_Pause.ForeColor = System.Drawing.Color.White;
			this.btn_Pause.Location = new System.Drawing.Point(73, 6);
			this.btn_Pause.Name = "btn_Pause";
			this.btn_Pause.Size = new System.Drawing.Size(55, 38);
			this.btn_Pause.TabIndex = 115;
			this.btn_Pause.TabStop = false;
			this.btn_Pause.Text = "중지";
			this.btn_Pause.UseVisualStyleBackColor = false;
			this.btn_Pause.Click += new System.EventHandler(this.btn_Pause_Click);
			this.btn_Pause.MouseEnter += new System.EventHandler(this.btn_Pause_MouseEnter);
			this.btn_Pause.MouseLeave += new System.EventHandler(this.btn_Pause_MouseLeave);
			// 
			// cb_Size
			// 
			this.cb_Size.Enabled = false;
			this.cb_Size.FormattingEnabled = true;
			this.cb_Size.Items.AddRange(new object[] {
			"8.8;4096;2160",
			"8.3;3840;2160",
			"5.0;2592;1944",
			"3.7;2560;1440",
			"2.1;1920;1080",
			"1.9;1600;1200",
			"1.4;1600;896",
			"1.2;1280;960",
			"0.9;1280;720",
			"0.7;1024;768",
			"0.6;1024;576",
			"0.5;960;720",
			"0.5;960;540",
			"0.4;800;600",
			"0.4;800;448",
			"0.2;640;360",
			"0.1;480;270"});
			this.cb_Size.Location = new System.Drawing.Point(120, 479);
			this.cb_Size.Name = "cb_Size";
			this.cb_Size.Size = new System.Drawing.Size(90, 20);
			this.cb_Size.TabIndex = 51;
			this.cb_Size.Visible = false;
			// 
			// panPIC
			// 
			this.panPIC.BackColor = System.Drawing.Color.Black;
			this.panPIC.Controls.Add(this.PIC);
			this.panPIC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panPIC.Location = new System.Drawing.Point(3, 3);
			this.panPIC.Name = "panPIC";
			this.panPIC.Size = new System.Drawing.Size(1030, 776);
			this.panPIC.TabIndex = 95;
			// 
			// PIC
			// 
			this.PIC.BackColor = System.Drawing.Color.Black;
			this.PIC.Location = new System.Drawing.Point(0, 0);
			this.PIC.Name = "PIC";
			this.PIC.Size = new System.Drawing.Size(238, 123);
			this.PIC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PIC.TabIndex = 1;
			this.PIC.TabStop = false;
			this.PIC.DoubleClick += new System.EventHandler(this.PIC_DoubleClick);
			this.PIC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PIC_MouseDown);
			this.PIC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PIC_MouseMove);
			this.PIC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PIC_MouseUp);
			// 
			// frmCameraSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(13, 69, 118);
			this.ClientSize = new System.Drawing.Size(1306, 788);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCameraSetting";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "카메라 설정";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCameraSetting_FormClosing);
			this.Load += new System.EventHandler(this.frmCameraSetting_Load);
			this.Shown += new System.EventHandler(this.frmCameraSetting_Shown);
			this.Resize += new System.EventHandler(this.frmCameraSetting_Resize);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pan1.ResumeLayout(false);
			this.pan1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Bright)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Focus)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panPIC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PIC)).EndInit();
			this.ResumeLayout(false);

		}
	}

}
