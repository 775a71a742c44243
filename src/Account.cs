using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace WebCam
{
    /// <summary>
    /// The account and service state: sign-in, shop and courier information, the FTP server list,
    /// the contract minutes and this PC's description.
    /// </summary>
    public static class Account
    {
        /// <summary>
        /// One courier of the shop. CHK_MODE is handed to the camera worker as its check mode.
        /// </summary>
        public struct COURIER
        {
            public string COURIER_NAME;
            public string COURIER_CODE;
            public int CHK_MODE;
        }

        public struct FTPSERVER
        {
            public int server_seq;
            public string server_addr;
            public int server_port;
            public string user_id;
            public string passwd;
            public string root;
        }

        /// <summary>
        /// Filled by ServiceCheckLoad. message is empty after a successful load.
        /// </summary>
        public class SERVICE
        {
            public string message = "";
            public string goto_url = "";
            public int total_min;
            public int remain_min;
            public int today_use_min;
            public int stop_set_min;
        }

        public static string UID = "";
        public static string PWD = "";
        public static string token = "";
        public static string SHOP_SEQ = "";
        public static string DataScanMode = "";
        public static string CusName = "";
        public static string CusKey = "";
        /// <summary>
        /// COUCNT equals COUS.Length after each successful shop load.
        /// </summary>
        public static COURIER[] COUS = new COURIER[0];
        public static int COUCNT = 0;
        /// <summary>
        /// Stays null until the first list loads. VOD_FTP_UPLOAD_INIT returns early on null.
        /// </summary>
        public static FTPSERVER[] FLS;
        public static int FLSCNT = 0;
        public static SERVICE SCHK = new SERVICE();
        public static bool expired = true;

        /// <summary>
        /// Empty until SYS_INFO runs. ServiceCheckLoad sends it as device_id.
        /// </summary>
        public static string SNO = "";
        public static string ComputerName = "";
        public static string device_os = "";
        public static string device_cpu = "";
        public static string device_memory = "";

        /// <summary>
        /// Signs in with Config.ini [LOGIN] ID and PWD, then loads the shop and the FTP server list.
        /// On failure msg holds the server's message.
        /// </summary>
        public static bool LOGIN(ref string msg)
        {
            UID = IniFile._iniGet("LOGIN", "ID", Application.StartupPath + "\\Config.ini");
            PWD = IniFile._iniGet("LOGIN", "PWD", Application.StartupPath + "\\Config.ini");
            try
            {
                // The token must come first, since Post sends it as the bearer header on the shop
                // and list calls.
                if (!TOKEN(ref msg)) return false;

                JObject jo = Post("/api/shop_info/", new NameValueCollection { { "user_id", UID } });
                // A reply without a code field throws here, so msg gets the exception text
                // instead.
                if (jo["code"].ToString() != "pass")
                {
                    msg = jo["messages"] != null ? jo["messages"].ToString() : "매장 정보 로드 오류";
                    return false;
                }
                JToken shop = jo["data"];
                SHOP_SEQ = shop["shop_seq"].ToString();
                DataScanMode = shop["data_scan_mode"].ToString();
                CusName = shop["partner_id"].ToString();
                CusKey = shop["partner_key"].ToString();
                // A missing couriers field or a non-integer chk_mode throws and fails the sign-in,
                // with the shop fields above already overwritten. An empty array gives COUCNT 0.
                COUS = shop["couriers"].Select(c => new COURIER
                {
                    COURIER_CODE = c["courier_code"].ToString(),
                    COURIER_NAME = c["courier_name"].ToString(),
                    CHK_MODE = (int)c["chk_mode"]
                }).ToArray();
                COUCNT = COUS.Length;

                // FTPLISTLOAD swallows its own errors, so a missing server list never fails the
                // sign-in.
                FTPLISTLOAD();
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>Loads the contract minutes into SCHK. On failure SCHK.message holds the reason.</summary>
        public static bool ServiceCheckLoad()
        {
            try
            {
                JObject jo = Post("/api/service_check/", new NameValueCollection { { "user_id", UID }, { "device_id", SNO } });
                if (jo["code"].ToString() != "pass")
                {
                    SCHK.message = jo["messages"] != null ? jo["messages"].ToString() : "서비스 정보 로드 오류";
                    return false;
                }
                JToken d = jo["data"];
                // A missing or non-numeric field throws into the catch. Fields assigned before it
                // keep their new values.
                SCHK.total_min = (int)d["total_min"];
                SCHK.remain_min = (int)d["remain_min"];
                SCHK.today_use_min = (int)d["today_use_min"];
                SCHK.stop_set_min = (int)d["stop_set_min"];
                // An absent goto_url becomes empty, and butS_Click only opens a non-empty address.
                SCHK.goto_url = d["goto_url"] != null ? d["goto_url"].ToString() : "";
                SCHK.message = "";
                return true;
            }
            catch (Exception ex)
            {
                SCHK.message = ex.Message;
                return false;
            }
        }

        /// <summary>Loads the SFTP server list. On failure the list stays as it was.</summary>
        public static void FTPLISTLOAD()
        {
            try
            {
                JObject jo = Post("/api/ftp_list/", new NameValueCollection { { "user_id", UID } });
                if (jo["code"].ToString() != "pass") return;
                // ToArray finishes before FLS is assigned, so a bad entry leaves both FLS and
                // FLSCNT unchanged.
                FLS = jo["data"].Select(f => new FTPSERVER
                {
                    server_seq = (int)f["server_seq"],
                    server_addr = f["server_addr"].ToString(),
                    server_port = (int)f["server_port"],
                    user_id = f["user_id"].ToString(),
                    passwd = f["passwd"].ToString(),
                    root = f["root"].ToString()
                }).ToArray();
                FLSCNT = FLS.Length;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Describes this PC; SNO is a stable id made from its name and network address.</summary>
        public static void SYS_INFO()
        {
            ComputerName = Environment.MachineName;
            device_os = Environment.OSVersion.ToString();
            device_cpu = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "";
            // Falls back to the first "model name" line of /proc/cpuinfo when the variable is
            // absent.
            if (device_cpu == "" && File.Exists("/proc/cpuinfo"))
                device_cpu = File.ReadAllLines("/proc/cpuinfo").Where(l => l.StartsWith("model name")).Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).FirstOrDefault() ?? "";
            // Integer division down to MB, for example 8589934592 bytes gives "8192MB".
            device_memory = (new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024 / 1024).ToString() + "MB";
            // Takes the ordinally smallest non-empty address of any non-loopback adapter,
            // connected or not, so adapter order and link state do not change the id. With no
            // adapter address, SNO comes from the machine name alone.
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a != "")
                .OrderBy(a => a, StringComparer.Ordinal)
                .FirstOrDefault() ?? "";
            // SNO is the first 16 hex digits (8 bytes) of the MD5 of machine name plus the chosen
            // address. It changes if the machine is renamed or that adapter disappears.
            using (var md5 = MD5.Create())
                SNO = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ComputerName + mac))).Replace("-", "").Substring(0, 16);
        }

        /// <summary>Signs in with UID and PWD and keeps the token for the later calls.</summary>
        private static bool TOKEN(ref string msg)
        {
            // Cleared first so the token request goes out with no bearer header. With token empty,
            // a 401 on this call skips Post's renewal, so renewal cannot loop.
            token = "";
            JObject jo = Post("/api/token/", new NameValueCollection { { "user_id", UID }, { "password", PWD } });
            if (jo["code"].ToString() != "pass")
            {
                msg = jo["messages"] != null ? jo["messages"].ToString() : "로그인 실패";
                return false;
            }
            token = jo["data"]["access_token"].ToString();
            return true;
        }

        /// <summary>Posts the form with the bearer token; a token the server no longer knows (401) is renewed once.</summary>
        private static JObject Post(string api, NameValueCollection values, bool renew = true)
        {
            WebClient wc = new WebClient();
            wc.Headers.Clear();
            // No header is sent while token is empty, as during the token request.
            if (token != "") wc.Headers.Add("Authorization", "Bearer " + token);
            try
            {
                // A non-success HTTP status throws WebException instead of returning a body.
                return JObject.Parse(Encoding.UTF8.GetString(wc.UploadValues(IniFile.urlstr + api, "POST", values)));
            }
            catch (WebException ex) when (renew && token != "" && (ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                string msg = "";
                // If renewal fails, the original 401 is rethrown. The retry passes renew false, so
                // a second 401 is not renewed again.
                if (!TOKEN(ref msg)) throw;
                return Post(api, values, false);
            }
        }
    }
}
