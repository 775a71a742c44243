/*
 * Checks scanned barcodes against the items of an order. CheckDataLoad posts an invoice number to
 * the partner order_info API, fills BSDATA with one entry per returned item, and sets BSMODE to
 * "R" on a "pass" reply or clears it otherwise. DataCheck then takes each scanned code, advances
 * the matching entry's ReSEQ toward its SEQ, and sets BSERR and BSERRCNT for the color option. It
 * also starts background threads that run Rode_Voice to speak progress. BSCNT, BSDATA, BSMODE,
 * BSERR and BSERRCNT are form fields shared by these methods.
 */
using DirectShowLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.Media;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace WebCam
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// One order item as loaded by CheckDataLoad: BC holds goods_code, NM goods_nm, SEQ the
        /// expected quantity from goods_num, ReSEQ the number of scans counted so far, and CHK
        /// turns true once the code is scanned.
        /// </summary>
        public struct BScanData
        {
            public string BC;
            public string NM;
            public int SEQ;
            public bool CHK;
            public int ReSEQ;
        }

        /// <summary>
        /// Takes the scanned code as an object so it can serve as a thread start. With BSCNT zero
        /// it does nothing at all. The loop has no break, so every entry with the same code is
        /// counted.
        /// </summary>
        private void DataCheck(Object BCode)
        {
            String ChkBC = (string)BCode;
            bool BSBOOL = false;
            Thread ChkTHD;
            bool ChkVOC = false;

            if (BSCNT > 0)
            {
                for (int I = 0; I < BSCNT; I++)
                {
                    if (BSDATA[I].BC == ChkBC)
                    {
                        BSDATA[I].CHK = true;
                        if (chkcolor.Checked)
                        {
                            // Tested before ReSEQ moves: SEQ 2 with ReSEQ 2 gives 2 < 3, so the
                            // scan is over quantity and BSERR becomes "2".
                            if (BSDATA[I].SEQ < BSDATA[I].ReSEQ + 1)
                            {
                                BSERRCNT = 0;
                                BSERR = "2";
                            }
                        }
                        // A thread is built for every match, but the equal branch never starts it.
                        ChkTHD = new Thread(Rode_Voice);
                        ChkTHD.IsBackground = true;

                        // ReSEQ advances on every scan, and Rode_Voice speaks only with the voice
                        // option on. With SEQ 3, the first two scans speak "1개 확인" and "2개
                        // 확인". The third scan only sets ChkVOC, and the summary below speaks it
                        // instead. A fourth scan speaks "수량초과".
                        if (BSDATA[I].SEQ == BSDATA[I].ReSEQ + 1)
                        {
                            BSERR = "";
                            BSDATA[I].ReSEQ = BSDATA[I].ReSEQ + 1;
                            ChkVOC = true;
                        }
                        else if (BSDATA[I].SEQ > BSDATA[I].ReSEQ + 1)
                        {
                            BSDATA[I].ReSEQ = BSDATA[I].ReSEQ + 1;
                            BSERR = "";
                            ChkTHD.Start(Convert.ToString(BSDATA[I].ReSEQ) + "개 확인");
                        }
                        else
                        {
                            ChkTHD.Start("수량초과");
                        }
                        BSBOOL = true;
                    }
                }

                // No entry matched, so BSERR "1" marks an unknown code and "대상아님" is spoken.
                if (!BSBOOL)
                {
                    if (chkcolor.Checked)
                    {
                        BSERRCNT = 0;
                        BSERR = "1";
                    }
                    if (chkvoice.Checked)
                    {
                        ChkTHD = new Thread(Rode_Voice);
                        ChkTHD.IsBackground = true;
                        ChkTHD.Start("대상아님");
                    }
                }

                // True only when every entry has reached its SEQ. With SEQs 2 and 1 and ReSEQs 2
                // and 0, the second entry sets it false and stops the loop.
                bool ALLBOOL = false;
                for (int I = 0; I < BSCNT; I++)
                {
                    if (BSDATA[I].SEQ <= BSDATA[I].ReSEQ)
                    {
                        ALLBOOL = true;
                    }
                    else
                    {
                        ALLBOOL = false;
                        break;
                    }
                }

                ChkTHD = new Thread(Rode_Voice);
                ChkTHD.IsBackground = true;
                // A summary is spoken only when this scan completed an item. "전체검수확인" means every
                // item is complete; "검수확인" means others are still open.
                if (ALLBOOL && ChkVOC)
                {
                    ChkTHD.Start("전체검수확인");
                }
                else if (!ALLBOOL && ChkVOC)
                {
                    ChkTHD.Start("검수확인");
                }

            }

        }

        /// <summary>
        /// Runs on its own background thread. It builds a new synthesizer for each phrase and
        /// disposes it afterwards. Speak blocks until playback ends, so the thread lives that long.
        /// Nothing is spoken while chkvoice is unchecked.
        /// </summary>
        private void Rode_Voice(Object StrVoc)
        {
            string VoiceStr = (string)StrVoc;
            if (!chkvoice.Checked) return;
            SpeechSynthesizer synth = new SpeechSynthesizer();
            synth.SetOutputToDefaultAudioDevice();

            synth.Rate = 1;
            synth.SelectVoice("Microsoft Heami Desktop");

            synth.Speak(VoiceStr);
            synth.Dispose();

        }

        /// <summary>
        /// The query string collection is reused as the form body for the POST. The account id and
        /// key travel in headers.
        /// </summary>
        private void CheckDataLoad(Object BCode)
        {
            String ChkBC = (string)BCode;
            try
            {
                string Url = IniFile.urlstr + "/api/partner/order_info/";
                WebClient CSWC = new WebClient();
                CSWC.Headers.Clear();
                CSWC.Headers.Add("AuthorizationId", Account.CusName);
                CSWC.Headers.Add("AuthorizationKey", Account.CusKey);
                CSWC.QueryString.Clear();

                CSWC.QueryString.Add("user_id", Account.UID);
                CSWC.QueryString.Add("invoice_no", ChkBC);

                byte[] Data = CSWC.UploadValues(Url, "POST", CSWC.QueryString);
                string Str = System.Text.Encoding.UTF8.GetString(Data);
                JObject ItemJO = JObject.Parse(Str);

                // Any code other than "pass" clears BSMODE and leaves the earlier BSDATA in place.
                if (ItemJO["code"].ToString() == "pass")
                {

                    JArray ItemJA = (JArray)ItemJO["data"];

                    BSCNT = ItemJA.Count;

                    // A new array replaces the old one, so all scan progress from a previous
                    // invoice is lost.
                    BSDATA = new BScanData[BSCNT];
                    for (int IT = 0; IT < BSCNT; IT++)
                    {
                        BSDATA[IT].BC = ItemJA[IT]["goods_code"].ToString();
                        BSDATA[IT].NM = ItemJA[IT]["goods_nm"].ToString();
                        BSDATA[IT].SEQ = int.Parse(ItemJA[IT]["goods_num"].ToString());
                        BSDATA[IT].CHK = false;
                        BSDATA[IT].ReSEQ = 0;
                        Console.WriteLine(BSDATA[IT].BC);
                    }
                }
                else
                {
                    BSMODE = "";
                    return;
                }
                BSMODE = "R";
            }
            catch (Exception ex)
            {
                // Parse, network and JSON errors are only logged, and BSMODE keeps its earlier
                // value.
                TXT_ADD("주문정보조회오류:" + ex.Message);
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
