/*
 * Uploads finished camera recordings from the VOD folder over SFTP and reports each one to the web
 * API. The main form's related handlers for service status, camera layout, button styling, device
 * changes, file cleanup and barcode input live here too. Each recording moves through its INI
 * file: a C-prefixed INI is reported as a stop and renamed N_, or uploaded, reported and renamed
 * T_, or deleted with a too-small or missing video, or left for the next pass. DeleteTimer_Tick
 * later removes N_ pairs at once and T_ pairs once the server says they are processed. FTPUPMODE
 * is non-empty while an upload pass runs, and closing or forcing an update is refused then unless
 * Account.expired is set. Report calls carry Account.token as a bearer token, and a 401 in an
 * error message makes the caller fetch a new one through RefreshToken.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using DirectShowLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Speech.Synthesis;
using Renci.SshNet;
using System.Data;
using System.Diagnostics;
using WebCam.Properties;

namespace WebCam
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs one upload pass. It pauses UpLoadtimer, collects the C*.INI files, connects to an
        /// SFTP server and checks the dated remote folder. It then handles each INI in turn: stop
        /// report, upload and report, deletion, or skip. Finally it disconnects, clears FTPUPMODE
        /// and restarts the timer. Files whose upload or report fails keep their C name, so the
        /// next pass finds and tries them again.
        /// </summary>
        private void VOD_FTP_UPLOAD(object OFtp)
        {
            // FNPATH lives outside the loop and is captured by the progress callback. Each
            // iteration overwrites it, so the current file's callback work must finish before the
            // next iteration starts.
            string FNPATH = "";
            // The INI's invoice_location value indexes this array, so "0" is sent as "T" and "3"
            // as "R".
            string[] invoice_location = new string[] { "T", "B", "L", "R" };
            SftpFileTrans CFTPSVC = null;
            try {
                string FTP = "";
                // The timer stays off while this pass runs so that a tick cannot start a second
                // pass. Both exits that reach the end of the method, the early return after DirChk
                // and the normal end, turn it back on.
                this.Invoke(new MethodInvoker(() => { UpLoadtimer.Enabled = false; }));
                // Only names beginning with C match. Renamed T_ and N_ files fall out of this
                // queue.
                string[] INIUPLOADfile = System.IO.Directory.GetFiles(Application.StartupPath + "\\VOD", "C*.INI");
                if (INIUPLOADfile.Length > 0) {
                    TXT_ADD("FTP 업로드 시작");
                    // FormClosing and butUPDATE_Click read this flag. It goes back to "" at the
                    // end of the method and on the DirChk return.
                    FTPUPMODE = "U";

                    // 연결끊고 다시 연결 시도 (20210426)
                    // 속도 저하되는 문제 방지 위해서 경로 체크 추가 (2021.12.03)
                    CFTPSVC = new SftpFileTrans();
                    bool PASSFTP = false;
                    TXT_ADD("FTP 서버에 접속중입니다.");
                    // The server at FTPIDNO is tried first, because it is the one that connected
                    // last time.
                    if (CFTPSVC.SetSFtpServerConn(Account.FLS[FTPIDNO].server_addr, Account.FLS[FTPIDNO].server_port, Account.FLS[FTPIDNO].user_id, Account.FLS[FTPIDNO].passwd)) {
                        PASSFTP = true;
                        // The remote folder is root/yyyyMMdd/SHOP_SEQ/SNO. For example, root R,
                        // shop S and device D give "R/<today>/S/D". The file_path in the report is
                        // the same path without the root.
                        FTP = Account.FLS[FTPIDNO].root + "/" + DateTime.Now.ToString("yyyyMMdd") + "/" + Account.SHOP_SEQ + "/" + Account.SNO;
                    } else {
                        TXT_ADD("FTP 서버 접속 실패. 재시도합니다");
                        // The fallback walks every entry from index 0, including the one that just
                        // failed. The first server to connect becomes FTPIDNO, so later passes
                        // start with it, and its server_seq goes into each report.
                        for (int FLI = 0; FLI < Account.FLSCNT; FLI++) {
                            if (CFTPSVC.SetSFtpServerConn(Account.FLS[FLI].server_addr, Account.FLS[FLI].server_port, Account.FLS[FLI].user_id, Account.FLS[FLI].passwd)) {
                                PASSFTP = true;
                                FTP = Account.FLS[FLI].root + "/" + DateTime.Now.ToString("yyyyMMdd") + "/" + Account.SHOP_SEQ + "/" + Account.SNO;
                                FTPIDNO = FLI;
                                break;
                            }
                        }
                    }

                    if (PASSFTP)
                    {
                        // Only the progress callback reads this start time.
                        int SStime = Environment.TickCount;
                        // If the dated folder cannot be confirmed, the pass ends here. It repeats
                        // the end-of-method cleanup itself, because the return skips that code.
                        if (!CFTPSVC.DirChk(FTP)) {
                            TXT_ADD("경로 확인 실패");
                            CFTPSVC.SetSFtpServerDisConn();
                            FTPUPMODE = "";
                            this.Invoke(new MethodInvoker(() => { UpLoadtimer.Enabled = true; }));
                            return;
                        }
                        foreach (string item in INIUPLOADfile)
                        {
                            // True while this file's upload and report are still pending. The wait
                            // loop after UploadFile spins until a failed UploadFile or the final
                            // progress callback sets it to false.
                            bool UPLOADMODE = true;
                            string rec_start_dts = IniFile._iniGet("SET", "rec_start_dts", item);
                            string rec_end_dts = IniFile._iniGet("SET", "rec_end_dts", item);

                            // The video shares the INI's name, so ...\VOD\C1.INI maps to
                            // ...\VOD\C1.avi.
                            FNPATH = item.Replace(".INI", ".avi");
                            // The stop filter applies only when a stop limit is configured and the
                            // INI's TransNoRead is "Y".
                            if(Account.SCHK.stop_set_min > 0) {
                                if(IniFile._iniGet("SET", "TransNoRead", item).Equals("Y")) {
                                    DateTime DTStart, DTEnd;
                                    DTStart = Convert.ToDateTime(rec_start_dts);
                                    DTEnd = Convert.ToDateTime(rec_end_dts);
                                    TimeSpan TS = DTEnd - DTStart;
                                    int WaitTime = 0;
                                    // A missing or non-numeric WaitTime becomes -1. That never
                                    // passes the threshold, so such files take the normal upload
                                    // path.
                                    if (!Int32.TryParse(IniFile._iniGet("SET", "WaitTime", item), out WaitTime)) WaitTime = -1;

                                    // WaitTime is compared in milliseconds. With stop_set_min 5
                                    // the limit is 300000, so a WaitTime of 360000 is reported as
                                    // a stop and the video is not uploaded.
                                    if (WaitTime > Account.SCHK.stop_set_min * 60 * 1000) {
                                        int CIDX = 0;
                                        // The camera index is the second character of the file
                                        // name, so C1.INI gives 1. A non-digit gives -1, which is
                                        // sent as device_no "-1" and as workstation number 0.
                                        if (!Int32.TryParse(Path.GetFileName(item).Substring(1, 1), out CIDX)) CIDX = -1;
                                        // The JSON building and the POST run on the UI thread
                                        // through Invoke. This pass therefore waits until the
                                        // server answers or the call fails.
                                        this.Invoke(new MethodInvoker(() => {
                                            StringBuilder sb = new StringBuilder();
                                            StringWriter sw = new StringWriter(sb);
                                            using (JsonWriter writer = new JsonTextWriter(sw)) {
                                                writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                                                writer.WriteStartObject();
                                                writer.WritePropertyName("shop_id");
                                                writer.WriteValue(Account.UID);
                                                writer.WritePropertyName("device_id");
                                                writer.WriteValue(Account.SNO);
                                                writer.WritePropertyName("vod_device");
                                                writer.WriteValue("작업대 " + (CIDX + 1).ToString());
                                                writer.WritePropertyName("device_no");
                                                writer.WriteValue(CIDX.ToString());
                                                writer.WritePropertyName("rec_start_dts");
                                                writer.WriteValue(rec_start_dts);
                                                writer.WritePropertyName("rec_end_dts");
                                                writer.WriteValue(rec_end_dts);
                                                writer.WriteEnd();
                                            }

                                            // The JSON goes out as the stop_info form field of a
                                            // POST carrying the bearer token.
                                            string uploadUrl = IniFile.urlstr + "/api/stop_info/";
                                            WebClient jsonclient = new WebClient();
                                            jsonclient.Headers.Clear();
                                            jsonclient.Headers.Add("Authorization", "Bearer " + Account.token);
                                            jsonclient.QueryString.Clear();
                                            jsonclient.QueryString.Add("stop_info", sw.ToString());
                                            try {
                                                byte[] response = jsonclient.UploadValues(uploadUrl, "POST", jsonclient.QueryString);
                                                string jsonStr = Encoding.UTF8.GetString(response);
                                                JObject jObject = JObject.Parse(jsonStr);
                                                // On "pass" the INI gets an N_ prefix and leaves the
                                                // C*.INI queue, and DeleteTimer_Tick later deletes
                                                // it with its video. On any other answer or an
                                                // exception, the INI keeps its name and is reported
                                                // again next pass.
                                                if (jObject["code"].ToString() == "pass") {
                                                    TXT_ADD(Path.GetFileName(FNPATH) + " : " + Account.SCHK.stop_set_min + "분 이상 움직임 없는 영상은 업로드 되지 않습니다.");
                                                    File.Move(item, Path.GetDirectoryName(item) + "\\N_" + Path.GetFileName(item));
                                                }
                                                else {
                                                    if (jObject["messages"] != null) {
                                                        TXT_ADD(Path.GetFileName(FNPATH) + " 전송실패" + Environment.NewLine + jObject["messages"].ToString());
                                                    }
                                                    else
                                                        TXT_ADD(Path.GetFileName(FNPATH) + " : 정보전송 실퍠");
                                                }
                                                Application.DoEvents();
                                            }
                                            catch (Exception ex)
                                            {
                                                TXT_ADD(Path.GetFileName(FNPATH) + " : 서버 호출 실퍠 " + ex.ToString());
                                                //Token 갱신 (2022.06.22)
                                                if (ex.Message.IndexOf("(401)") > 0)
                                                {
                                                    RefreshToken();
                                                }
                                            }
                                        }));
                                        // Whatever the server answered, a file over the stop
                                        // threshold is never uploaded in this pass.
                                        continue;
                                    }
                                }
                            }

                            // The INI's Connect value is passed through unchanged as end_yn in the
                            // upload report.
                            string Conn = IniFile._iniGet("SET", "Connect", item);
                            // Only INIs whose REC is "E" are handled. Any other REC value leaves
                            // the pair untouched, and it is seen again next pass.
                            if (IniFile._iniGet("SET", "REC", item) == "E") {
                                FileInfo fi = new FileInfo(FNPATH);
                                if (fi.Exists)
                                {
                                    // Videos of 1,000,000 bytes or less are deleted together with
                                    // their INI and not uploaded. So are INIs whose video does not
                                    // exist.
                                    if (fi.Length > 1000000)
                                    {
                                        int CIDX = 0;
                                        if (!Int32.TryParse(Path.GetFileName(FNPATH).Substring(1, 1), out CIDX)) CIDX = -1;
                                        // TS is the gap from the end of the last video uploaded
                                        // from this camera to this recording's start. A previous
                                        // end of 10:00:00 and a start of 10:00:03 give 3 seconds.
                                        TimeSpan TS = new TimeSpan();
                                        if(CIDX >= 0) {
                                            DateTime DTStart, DTEnd;
                                            DTStart = Convert.ToDateTime(rec_start_dts);
                                            DTEnd = beforeVideoTime[CIDX];
                                            TS = DTStart - DTEnd;
                                        }
                                        // UploadFile calls this with the bytes sent so far. Every
                                        // call updates the label and progress bar on the UI
                                        // thread, and only the call that reports the full file
                                        // length builds and sends the upload report.
                                        Action<ulong> updateHandler = (UInt64 p) =>
                                        {
                                            double ST = Environment.TickCount - SStime;
                                            ST = ST / 1000;
                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                lbTrans.Text = "전송 : " + p.ToString() + "/" + fi.Length.ToString();
                                                // The percentage is bytes sent over file length, so
                                                // 500000 of 2000000 shows 25.
                                                progressBar1.Value = (int)((double)p / fi.Length * 100.0);
                                                // The report is tied to the callback whose count
                                                // equals the exact file length. The wait loop after
                                                // UploadFile ends only after this branch runs or
                                                // UploadFile returns false.
                                                if ((long)p == fi.Length)
                                                {
                                                    StringBuilder sb = new StringBuilder();
                                                    StringWriter sw = new StringWriter(sb);
                                                    using (JsonWriter writer = new JsonTextWriter(sw))
                                                    {
                                                        writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                                                        writer.WriteStartObject();
                                                        writer.WritePropertyName("shop_id");
                                                        writer.WriteValue(Account.UID);
                                                        writer.WritePropertyName("device_id");
                                                        writer.WriteValue(Account.SNO);
                                                        writer.WritePropertyName("vod_device");
                                                        // The workstation label is the name's digit plus
                                                        // one, so C0.avi is sent as "작업대 1".
                                                        writer.WriteValue("작업대 " + (Int32.Parse(Path.GetFileName(FNPATH).Substring(1, 1)) + 1).ToString());
                                                        writer.WritePropertyName("device_no");
                                                        writer.WriteValue(Path.GetFileName(FNPATH).Substring(1, 1));
                                                        writer.WritePropertyName("server_seq");
                                                        // This is the server_seq of whichever server
                                                        // accepted the connection in this pass.
                                                        writer.WriteValue(Account.FLS[FTPIDNO].server_seq);
                                                        writer.WritePropertyName("file_path");
                                                        writer.WriteValue("/" + DateTime.Now.ToString("yyyyMMdd") + "/" + Account.SHOP_SEQ + "/" + Account.SNO);
                                                        writer.WritePropertyName("file_name");
                                                        writer.WriteValue(Path.GetFileName(FNPATH));
                                                        writer.WritePropertyName("courier_code");
                                                        string CC = IniFile._iniGet("SET", "CourierCode", item);
                                                        // A courier code of "(NONE)" is sent as an empty
                                                        // string.
                                                        if (CC != "(NONE)")
                                                            writer.WriteValue(CC);
                                                        else
                                                            writer.WriteValue("");
                                                        writer.WritePropertyName("end_yn");
                                                        writer.WriteValue(Conn);
                                                        writer.WritePropertyName("invoice_location");
                                                        // The INI stores the location as an index, so "2" is
                                                        // sent as "L".
                                                        writer.WriteValue(invoice_location[Int32.Parse(IniFile._iniGet("SET", "invoice_location", item))]);
                                                        writer.WritePropertyName("rec_start_dts");
                                                        writer.WriteValue(rec_start_dts);
                                                        writer.WritePropertyName("rec_end_dts");
                                                        writer.WriteValue(rec_end_dts);

                                                        writer.WritePropertyName("bf_file_name");
                                                        // The previous video of the same camera is linked
                                                        // only when this recording starts 0 to under 5
                                                        // seconds after it ended. A 3-second gap links it,
                                                        // while a 7-second or negative gap sends "".
                                                        if (CIDX >= 0 && TS.TotalSeconds >= 0 && TS.TotalSeconds < 5)
                                                            writer.WriteValue(beforeVideoName[CIDX]);
                                                        else
                                                            writer.WriteValue("");

                                                        writer.WritePropertyName("vod_size");
                                                        // The size is whole megabytes, truncated. For
                                                        // example, 5,500,000 bytes gives 5371 KB and then 5.
                                                        writer.WriteValue((fi.Length / 1024 / 1024).ToString());

                                                        //동작시간, 송장번호, 송장영역 추가 (2021.03.09)
                                                        writer.WritePropertyName("move_time_ms");
                                                        writer.WriteValue(IniFile._iniGet("SET", "MoveTime", item));
                                                        writer.WritePropertyName("reco_invoice_no");
                                                        writer.WriteValue(IniFile._iniGet("SET", "TransNo", item));
                                                        writer.WritePropertyName("reco_coordinates");
                                                        writer.WriteValue(IniFile._iniGet("SET", "BOXXY", item));

                                                        writer.WriteEnd();
                                                    }
                                                    try
                                                    {
                                                        //웹 연동
                                                        string uploadUrl = IniFile.urlstr + "/api/upload_info/";

                                                        WebClient jsonclient = new WebClient();
                                                        jsonclient.Headers.Clear();
                                                        jsonclient.Headers.Add("Authorization", "Bearer " + Account.token);
                                                        jsonclient.QueryString.Clear();
                                                        jsonclient.QueryString.Add("upload_info", sw.ToString());
                                                        byte[] response = jsonclient.UploadValues(uploadUrl, "POST", jsonclient.QueryString);
                                                        string jsonStr = Encoding.UTF8.GetString(response);

                                                        JObject jObject = JObject.Parse(jsonStr);
                                                        // A "pass" and the server's "already uploaded"
                                                        // message are both treated as success. REC becomes
                                                        // T, the camera's last time and name are stored for
                                                        // the next bf_file_name, and the INI is renamed T_
                                                        // so DeleteTimer_Tick can later ask whether the
                                                        // server has processed it.
                                                        if (jObject["code"].ToString() == "pass")
                                                        {
                                                            IniFile._iniWrite("SET", "REC", "T", item);
                                                            TXT_ADD(Path.GetFileName(FNPATH) + " : 전송완료");
                                                            lbTrans.Text = "대기중....";
                                                            UPLOADMODE = false;
                                                            if (CIDX >= 0)
                                                            {
                                                                // These are updated only after a successful report,
                                                                // so a failed file never becomes the next video's
                                                                // predecessor.
                                                                beforeVideoTime[CIDX] = Convert.ToDateTime(rec_end_dts);
                                                                beforeVideoName[CIDX] = Path.GetFileName(FNPATH);
                                                            }
                                                            File.Move(item, Path.GetDirectoryName(item) + "\\T_" + Path.GetFileName(item));
                                                        }
                                                        else
                                                        {
                                                            if (jObject["messages"] != null)
                                                            {
                                                                if (jObject["messages"].ToString() == "업로드 된 파일이 있습니다.")
                                                                {
                                                                    IniFile._iniWrite("SET", "REC", "T", item);
                                                                    TXT_ADD(Path.GetFileName(FNPATH) + " : 전송완료");
                                                                    lbTrans.Text = "대기중....";
                                                                    UPLOADMODE = false;
                                                                    if (CIDX >= 0)
                                                                    {
                                                                        beforeVideoTime[CIDX] = Convert.ToDateTime(rec_end_dts);
                                                                        beforeVideoName[CIDX] = Path.GetFileName(FNPATH);
                                                                    }
                                                                    File.Move(item, Path.GetDirectoryName(item) + "\\T_" + Path.GetFileName(item));
                                                                }
                                                                else
                                                                {
                                                                    TXT_ADD(Path.GetFileName(FNPATH) + " 전송실패" + Environment.NewLine + jObject["messages"].ToString());
                                                                }
                                                            }
                                                            else
                                                                TXT_ADD(Path.GetFileName(FNPATH) + " : 정보전송 실퍠");
                                                            // Any other answer still ends the wait. The INI
                                                            // keeps its C name and is uploaded and reported
                                                            // again next pass.
                                                            UPLOADMODE = false;
                                                        }
                                                    }
                                                    catch (Exception err)
                                                    {
                                                        //Token 갱신 (2022.06.22)
                                                        if (err.Message.IndexOf("(401)") > 0)
                                                        {
                                                            // The file stays unreported; the next run sends it again.
                                                            UPLOADMODE = false;
                                                            RefreshToken();
                                                        }
                                                        else
                                                        {
                                                            // Other errors are logged and end the wait, and the
                                                            // INI is left for the next pass.
                                                            TXT_ADD(Path.GetFileName(FNPATH) + " 전송실패" + Environment.NewLine + err.Message);
                                                            UPLOADMODE = false;
                                                        }
                                                    }
                                                }
                                                // This runs after each progress update, not only
                                                // after the final one.
                                                Application.DoEvents();
                                            }));
                                        };
                                        TXT_ADD(Path.GetFileName(FNPATH) + " : 전송시작");
                                        // When UploadFile fails, no report is sent and the INI
                                        // stays under its C name for the next pass.
                                        if (!CFTPSVC.UploadFile(FNPATH, updateHandler))
                                        {
                                            TXT_ADD(Path.GetFileName(FNPATH) + " : 전송실패");
                                            UPLOADMODE = false;
                                        }
                                        // This busy wait holds the loop on the current file until
                                        // its report is done. It keeps FNPATH, CIDX and the SFTP
                                        // connection from being reused by the next file while
                                        // callbacks may still arrive. DoEvents keeps window
                                        // messages moving while it waits.
                                        while (UPLOADMODE == true)
                                        {
                                            Application.DoEvents();
                                        }
                                    }
                                    else
                                    {
                                        // The video is at or below the size limit, so the pair is
                                        // dropped without upload.
                                        File.Delete(item.Replace(".INI", ".avi"));
                                        File.Delete(item);
                                    }
                                }
                                else
                                {
                                    // The INI has no video beside it, so the INI is removed along
                                    // with any .avi path that matches it.
                                    File.Delete(item.Replace(".INI", ".avi"));
                                    File.Delete(item);
                                }
                            }
                        } 
                        // The connection is closed once all files have been handled.
                        CFTPSVC.SetSFtpServerDisConn();
                        TXT_ADD("FTP 업로드 완료");
                    }
                    else
                    {
                        TXT_ADD("FTP 서버 연결실패. 재접속 시도중");
                        // No server in the list accepted the connection. The server list is
                        // reloaded, and the next timer tick tries again.
                        Account.FTPLISTLOAD();
                    }
                }
            }
            catch (Exception e2) {
                // Any exception ends the whole pass. Files not yet handled keep their names and
                // wait for the next pass.
                TXT_ADD(e2.Message);
                if (CFTPSVC != null) CFTPSVC.SetSFtpServerDisConn();
            }

            // Cleanup common to a normal finish, a failed connection, an empty folder and the
            // catch path.
            FTPUPMODE = "";
            this.Invoke(new MethodInvoker(() => { UpLoadtimer.Enabled = true; }));
        }

        /// <summary>
        /// Closing is cancelled while an upload pass runs, unless the service has expired.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FTPUPMODE != "" && ! Account.expired)
            {
                MessageBox.Show("전송 완료 후 종료 하세요");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A forced update is refused during an upload pass. Otherwise, after confirmation, the
        /// updater is started and the app exits.
        /// </summary>
        private void butUPDATE_Click(object sender, EventArgs e)
        {
            if (FTPUPMODE != "")
            {
                MessageBox.Show("전송 완료 후 업데이트 하세요");
            }
            else
            {
                DialogResult Result = MessageBox.Show("강제 업데이트가 진행됩니다." + Environment.NewLine + "계속하시겠습니까?", "서비스", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk);
                if (Result == DialogResult.OK)
                {
                    // The updater executable named by updaterName is started from the startup
                    // folder with the argument FORCE, and then the application exits.
                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\" + updaterName, "FORCE");
                    System.Windows.Forms.Application.Exit();
                }
            }
        }

        /// <summary>
        /// Loads the service status. On success it shows contract, remaining and today's time and
        /// picks one of three warning levels, then returns true. On a load failure it fills
        /// showMessage and returns false, and on an exception it logs the message and returns
        /// false.
        /// </summary>
        bool ServiceCheck(ref string showMessage)
        {
            bool rv = false;
            try {
                // When the status cannot be loaded, the labels and warning state keep their
                // previous values and only showMessage changes.
                if (!Account.ServiceCheckLoad()) {
                    showMessage = Account.SCHK.message + Environment.NewLine + "사이트로 이동하시겠습니까?";
                    return rv;
                }
                
                this.Invoke(new MethodInvoker(() => {
                    // Minutes are shown as hours plus leftover minutes, with zero leftovers
                    // omitted. So 125 shows "2시간 5분" and 120 shows "2시간".
                    lb_ServiceInfo.Text = "계약 시간 : " + (Account.SCHK.total_min / 60).ToString() + "시간 " + (Account.SCHK.total_min % 60 == 0 ? "" : (Account.SCHK.total_min % 60).ToString() + "분")+
                                Environment.NewLine + "잔여 시간 : " + (Account.SCHK.remain_min / 60).ToString() + "시간" + (Account.SCHK.remain_min % 60 == 0 ? "" : " " + (Account.SCHK.remain_min % 60).ToString() + "분")+
                                Environment.NewLine + "금일 사용 : " + (Account.SCHK.today_use_min / 60).ToString() + "시간" + (Account.SCHK.today_use_min % 60 == 0 ? "" : " " + (Account.SCHK.today_use_min % 60).ToString() + "분")
                            ;
                    // Under 10 remaining minutes is the same limit at which ServiceCheckTimer_Tick
                    // sets Account.expired. The message states that uploads stop.
                    if (Account.SCHK.remain_min < 10) {
                        txtInfo.Text = " 잔여시간 부족으로 영상이 업로드 되지 않습니다." + Environment.NewLine + " 요금제를 변경하시기 바랍니다.";
                        txtInfo.ForeColor = Color.Yellow;
                        pic_WarningMark.Visible = true;
                        if (Account.SCHK.goto_url.Length > 0)
                            urlGoToService = Account.SCHK.goto_url;
                        WaringTimer.Enabled = true;
                        btn_GoWeb.Visible = true;
                    }
                    else if (Account.SCHK.remain_min < Account.SCHK.total_min / 10) {
                        txtInfo.Text = $" 잔여 시간이 {Account.SCHK.remain_min}분 남았습니다." + Environment.NewLine + " 요금제를 변경하거나 녹화시간을 줄여주세요.";
                        txtInfo.ForeColor = Color.Yellow;
                        pic_WarningMark.Visible = true;
                        if (Account.SCHK.goto_url.Length > 0)
                            urlGoToService = Account.SCHK.goto_url;
                        WaringTimer.Enabled = true;
                        btn_GoWeb.Visible = true;
                    }
                    else {
                        // Enough time remains, so the blinking warning and the web button are
                        // hidden and the normal notice is restored.
                        pic_WarningMark.Visible = false; 
                        WaringTimer.Enabled = false;
                        txtInfo.ForeColor = Color.FromArgb(255, 125, 169, 207); //7DA9CF
                        txtInfo.Text = Environment.NewLine + " * 한달 이전 영상은 삭제되어 조회할 수 없습니다.";
                        btn_GoWeb.Visible = false;
                    }
                }));
                // True is returned only after the UI update has been invoked without an exception.
                rv = true;
            }
            catch (Exception e) {
                // On an exception showMessage is left unchanged, and the caller sees false.
                TXT_ADD(e.Message);
            }
            return rv;
        }

        private void butSettings_Click(object sender, EventArgs e)
        {
            // While M_Mode is "P", this waits up to about 101 rounds of roughly 100 ms, close to
            // 10 seconds, for it to change. It opens the settings dialog either way.
            if (M_Mode == "P")
            {
                int scnt = 0;
                while (M_Mode == "P")
                {
                    if (scnt > 100)
                    {
                        break;
                    }
                    // Cv2.WaitKey serves as the delay here; DoEvents processes the window messages
                    // while waiting.
                    Cv2.WaitKey(100);
                    Application.DoEvents();
                    scnt++;
                }
            }
            // The settings form gets this form and is shown modally, so this handler blocks until
            // the dialog closes.
            fcs = new frmCameraSetting(this);
            fcs.ShowDialog();
        }

        /// <summary>
        /// Enlarges one camera cell of the 2x2 panel to the full panel size and collapses the rest.
        /// </summary>
        private void FillTableLayout(int packSeq)
        {
            int colChk = -1, rowChk = -1;
            // The mapping gives 0 to column 0 row 0, 1 to column 1 row 0, 2 to column 0 row 1 and
            // 3 to column 1 row 1. Any other value leaves both at -1, so every cell stays
            // collapsed.
            switch (packSeq)
            {
                case 0: colChk = 0; rowChk = 0; break;
                case 1: colChk = 1; rowChk = 0; break;
                case 2: colChk = 0; rowChk = 1; break;
                case 3: colChk = 1; rowChk = 1; break;
            }
            // Every column width and row height is first set to zero, because each pass covers
            // indices 0 and 1 of both collections.
            for (int r = 0; r < 2; r++)
            {
                for (int c = 0; c < 2; c++)
                {
                    tableLayoutPanel2.ColumnStyles[r].Width = 0F;
                    tableLayoutPanel2.RowStyles[c].Height = 0F;
                }
            }

            for (int r = 0; r < 2; r++)
            {
                for (int c = 0; c < 2; c++)
                {
                    // This matches exactly once, for the chosen column and row, which then take
                    // the panel's full width and height.
                    if (r == colChk && c == rowChk)
                    {
                        tableLayoutPanel2.ColumnStyles[colChk].Width = tableLayoutPanel2.Width;
                        tableLayoutPanel2.RowStyles[rowChk].Height = tableLayoutPanel2.Height;
                    }
                }
            }
            isDefaultView = false;
        }

        /// <summary>
        /// Returns the panel to the 2x2 view. Both the column widths and the row heights are
        /// computed from half of the panel's Width.
        /// </summary>
        private void DefaultTableLayout()
        {
            for (int i = 0; i < 2; i++)
            {
                tableLayoutPanel2.ColumnStyles[i].Width = tableLayoutPanel2.Width / 2;
                tableLayoutPanel2.RowStyles[i].Height = tableLayoutPanel2.Width / 2;
            }
            isDefaultView = true;
        }

        private void PIC1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on camera 1 enlarges it from the grid view and returns any enlarged
            // view to the grid.
            if (isDefaultView)
                FillTableLayout(0);
            else
                DefaultTableLayout();
        }


        private void PIC2_DoubleClick(object sender, EventArgs e)
        {
            if (isDefaultView)
                FillTableLayout(1);
            else
                DefaultTableLayout();
        }

        private void PIC3_DoubleClick(object sender, EventArgs e)
        {
            if (isDefaultView)
                FillTableLayout(2);
            else
                DefaultTableLayout();
        }

        private void PIC4_DoubleClick(object sender, EventArgs e)
        {
            if (isDefaultView)
                FillTableLayout(3);
            else
                DefaultTableLayout();
        }

        private void chk1Recog_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox mirrors into cRecog at its camera index, 0 to 3.
            cRecog[0].Checked = chk1Recog.Checked;
        }

        private void chk2Recog_CheckedChanged(object sender, EventArgs e)
        {
            cRecog[1].Checked = chk2Recog.Checked;
        }

        private void chk3Recog_CheckedChanged(object sender, EventArgs e)
        {
            cRecog[2].Checked = chk3Recog.Checked;
        }

        private void chk4Recog_CheckedChanged(object sender, EventArgs e)
        {
            cRecog[3].Checked = chk4Recog.Checked;
        }

        /// <summary>
        /// Hover styling swaps the dark blue fill and the white text, inverting the two colors.
        /// </summary>
        public void SetButtonEnterStyle(Button btn, bool isEnter)
        {
            // Disabled buttons are skipped, so the look set by SetButtonEnableStyle is kept.
            if (!btn.Enabled) return;
            if (isEnter)
            {
                btn.FlatAppearance.BorderColor = Color.FromArgb(255, 13, 69, 118);
                btn.BackColor = Color.White;
                btn.ForeColor = Color.FromArgb(255, 13, 69, 118);
            }
            else
            {
                btn.FlatAppearance.BorderColor = Color.White;
                btn.BackColor = Color.FromArgb(255, 13, 69, 118);
                btn.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Disabled buttons keep the blue fill but get black text and a gray border.
        /// </summary>
        public void SetButtonEnableStyle(Button btn, bool isEnabled)
        {
            if (isEnabled)
            {
                btn.ForeColor = Color.White;
                btn.FlatAppearance.BorderColor = Color.White;
                btn.BackColor = Color.FromArgb(255, 13, 69, 118);
            }
            else
            {
                btn.ForeColor = Color.Black;
                btn.FlatAppearance.BorderColor = Color.Gray;
                btn.BackColor = Color.FromArgb(255, 13, 69, 118);
            }
        }

        private void butS_MouseEnter(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butS, true);
        }

        private void butS_MouseLeave(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butS, false);
        }

        private void butE_MouseEnter(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butE, true);
        }

        private void butE_MouseLeave(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butE, false);
        }

        private void butSettings_MouseEnter(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butSettings, true);
        }

        private void butSettings_MouseLeave(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butSettings, false);
        }

        private void butEXIT_MouseEnter(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butEXIT, true);
        }

        private void butEXIT_MouseLeave(object sender, EventArgs e)
        {
            SetButtonEnterStyle(butEXIT, false);
        }

        /// <summary>
        /// Account.expired is true when the status cannot be loaded or fewer than 10 minutes remain.
        /// While it is true, the form may close even during an upload.
        /// </summary>
        private void ServiceCheckTimer_Tick(object sender, EventArgs e)
        {
            string msg = "";
            // ServiceCheck fills msg, but this handler logs Account.SCHK.message directly.
            if (!ServiceCheck(ref msg)) {
                Account.expired = true;
                TXT_ADD(Account.SCHK.message);
            } else {
                // The under-10-minutes limit matches the first warning level in ServiceCheck.
                if (Account.SCHK.remain_min < 10)
                    Account.expired = true;
                else
                    Account.expired = false;
            }
        }

        /// <summary>
        /// These are the standard Win32 device-change message and its "device nodes changed" event
        /// code.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVNODES_CHANGED = 0x0007;

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so normal window processing is never skipped by the
            // checks below.
            base.WndProc(ref m);

            if (!butS.Enabled) 
                return; // 서비스 이용 만료 or 서비스 점검 일때는 장치 관리 누르고 웹캠이 인식되어도 화면 갱신 안함

            if (m.Msg == WM_DEVICECHANGE)
            {
                // For WM_DEVICECHANGE, WParam carries the event type.
                int value = (int)m.WParam;
                switch (value)
                {
                    case DBT_DEVNODES_CHANGED:
                        // 정말 장치가 인식된 건지 알 수 없으므로, 실제로 카메라 장치를 다시 불러와서 같은지 체크 후 장비 관리 선택 UI 갱신
                        List<DsDevice> devices;
                        bool isRecognized;
                        // 실제 현재 장치들을 확인하고
                        devices = new List<DsDevice>(DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice));
                        isRecognized = false; //장치가 인식되었는지 해제 되었는지

                        // Equal counts mean nothing is refreshed.
                        if (dicDevice.Count == devices.Count) return; // 장치 개수가 딱 맞으면 잘 인식된 것이라고 판단(장치를 다른거로 바꿔 껴도 방법 없는듯..) 

                        if (devices.Count > dicDevice.Count) isRecognized = true;
                        else isRecognized = false;   

                        // The camera devices are refreshed whether a camera was added or removed.
                        // The log message then states which of the two happened, judged by the
                        // count.
                        RefreshCameraDevice();

                        if (isRecognized)
                            TXT_ADD("카메라 장치가 연결 되었습니다.");
                        else
                            TXT_ADD("카메라 장치가 해제 되었습니다.");
                        break;
                }
            }
        }


        /// <summary>
        /// Cleans the VOD folder. T_ pairs are deleted after the server reports them processed, and
        /// N_ pairs are deleted at once.
        /// </summary>
        private void DeleteTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //진행중 파일이 있어 삭제되면 에러를 발생한다. (2020-07-23)
                string[] USEDIRKFILE = System.IO.Directory.GetFiles(Application.StartupPath + "\\VOD", "T_*.INI");
                if (USEDIRKFILE.Length > 0)
                {
                    foreach (var item in USEDIRKFILE)
                    {
                        // This maps the INI back to its video in the same folder. For example,
                        // T_C1.INI becomes C1.avi.
                        string SS1 = Path.Combine(Path.GetDirectoryName(item), Path.GetFileName(item).Substring(2)).Replace(".INI", ".avi");
                        // 서버에서 처리된 영상 파일 조회
                        StringBuilder sb = new StringBuilder();
                        StringWriter sw = new StringWriter(sb);
                        using (JsonWriter writer = new JsonTextWriter(sw))
                        {
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                            writer.WriteStartObject();
                            writer.WritePropertyName("shop_id");
                            writer.WriteValue(Account.UID);
                            writer.WritePropertyName("device_id");
                            writer.WriteValue(Account.SNO);
                            writer.WritePropertyName("filename");
                            writer.WriteValue(Path.GetFileName(SS1));
                            writer.WriteEnd();
                        }
                        // The server is asked about each uploaded file by name. Only a "pass"
                        // whose processYn is "Y" deletes the video and its INI, and any other
                        // answer keeps them for a later tick.
                        String uploadUrl = IniFile.urlstr + "/api/vodloadcheck/";
                        WebClient jsonclient = new WebClient();
                        jsonclient.Headers.Clear();
                        jsonclient.Headers.Add("Authorization", "Bearer " + Account.token);
                        jsonclient.QueryString.Clear();
                        jsonclient.QueryString.Add("upload_info", sw.ToString());
                        byte[] response = jsonclient.UploadValues(uploadUrl, "POST", jsonclient.QueryString);
                        string jsonStr = Encoding.UTF8.GetString(response);
                        JObject jObject = JObject.Parse(jsonStr);
                        if (jObject["code"].ToString() == "pass")
                        {
                            string PY = jObject["data"]["processYn"].ToString();
                            if (PY.Equals("Y"))
                            {
                                File.Delete(SS1); //영상파일
                                File.Delete(item); //INI
                            }
                        }
                    }
                }

                // N_ pairs were reported as stop videos and were never uploaded, so they are
                // deleted without a server check.
                USEDIRKFILE = System.IO.Directory.GetFiles(Application.StartupPath + "\\VOD", "N_*.INI");
                if (USEDIRKFILE.Length > 0)
                {
                    foreach (var item in USEDIRKFILE)
                    {
                        string SS1 = Path.Combine(Path.GetDirectoryName(item), Path.GetFileName(item).Substring(2)).Replace(".INI", ".avi");
                        File.Delete(SS1); //영상파일
                        File.Delete(item); //INI
                    }
                }
            }
            catch (Exception EX) {
                // The first exception stops the remaining files for this tick. A 401 in the
                // message renews the token for the next tick.
                TXT_ADD(EX.Message);
                //Token 갱신 (2022.06.22)
                if (EX.Message.IndexOf("(401)") > 0)
                {
                    RefreshToken();
                }
            }
        }


        /// <summary>
        /// Each tick swaps the warning icon between its two images, so it blinks while ServiceCheck
        /// keeps WaringTimer enabled.
        /// </summary>
        private void WaringTimer_Tick(object sender, EventArgs e)
        {
            if (isFontFlash)
            {
                isFontFlash = false;
                pic_WarningMark.Image = Resources.notice_icon_a;
            } 
            else
            {
                isFontFlash = true;
                pic_WarningMark.Image = Resources.notice_icon_b;
            }
        }

        private void btn_GoWeb_MouseEnter(object sender, EventArgs e) { SetButtonEnterStyle(btn_GoWeb, true); }
        private void btn_GoWeb_MouseLeave(object sender, EventArgs e) { SetButtonEnterStyle(btn_GoWeb, false); }

        private void btn_GoWeb_Click(object sender, EventArgs e)
        {
            // The address is passed to the shell. ServiceCheck sets it only when the server
            // supplies a non-empty goto_url.
            Process.Start(urlGoToService);
        }

        /// <summary>
        /// This request sends the stored user id and password instead of the bearer header. On
        /// "pass" it replaces Account.token for all later calls. Otherwise it only logs the server
        /// message.
        /// </summary>
        private void RefreshToken()
        {
            string uploadUrl = IniFile.urlstr + "/api/token/"; //get token api
            WebClient jsonclient = new WebClient();
            jsonclient.QueryString.Clear();
            jsonclient.QueryString.Add("user_id", Account.UID);
            jsonclient.QueryString.Add("password", Account.PWD);
            byte[] response = jsonclient.UploadValues(uploadUrl, "POST", jsonclient.QueryString);
            string jsonStr = Encoding.UTF8.GetString(response);
            JObject jObject = JObject.Parse(jsonStr);
            if (jObject["code"].ToString() == "pass")
            {
                Account.token = jObject["data"]["access_token"].ToString();
            }
            else
            {
                TXT_ADD("접속 실패 : " + jObject["messages"].ToString());
            }
        }

        /// <summary>
        /// 바코드 스캔 및 이벤트 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A scanner sends the code as key presses ending with carriage return (0x0d), so this
            // marks the end of one scan.
            if (e.KeyChar == 0x0d)
            {
                if (Account.DataScanMode == "Y" && BSMODE == "R")
                {
                    // DataCheck runs on a background thread and receives the barscan string as it
                    // is now. Clearing barscan afterwards does not change the value passed.
                    Thread wthread = new Thread(new ParameterizedThreadStart(DataCheck));
                    wthread.IsBackground = true;
                    wthread.Start(barscan);
                }
                else if (Account.DataScanMode == "Y" && BSMODE == "")
                {
                    // The courier list entry at position n corresponds to Account.COUS[n - 1]. The
                    // scan is stored for camera 0 only if it passes that courier's check.
                    if (cboCourier[0].SelectedIndex > 0 && TransNo_Check(barscan, Account.COUS[cboCourier[0].SelectedIndex - 1].CHK_MODE)) {
                        SNO[0] = barscan;
                    }
                        
                }
                // The buffer is cleared after every Enter. A scan that matches neither mode, or
                // fails the courier check, is dropped.
                barscan = "";
            }
            else
            {
                // Every other key is added to the scan in progress.
                barscan += e.KeyChar;
            }
        }

    }
}
