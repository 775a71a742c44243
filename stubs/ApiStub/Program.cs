// Stand-in for the service's web API (sign-in, shop and courier information, the SFTP server
// list, contract minutes, device, upload and stop reports, processed-clip checks and partner
// order lookups). Its data lives in data.json beside it; what the program reports is kept in
// memory and printed. Billing stays in force: every account starts with no minutes, and only a
// test's own call to /stub/grant may change that.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

/// <summary>
/// Answers each request in a single loop. The body is read as a URL-encoded form, and Handle maps
/// the path to a pass or fail JSON envelope while it holds a lock on data. An exception is printed
/// and answered with status 500. Sign-in, the partner order lookup and the /stub paths are served
/// before the bearer check. Every other path needs a token issued by /api/token/, and /stub/revoke
/// forgets all tokens at once. An upload report is refused when its shop and file name repeat one
/// already reported. vodloadcheck answers Y only when the reported file exists under that server's
/// root on this machine.
/// </summary>
class ApiStub
{
    static JObject data;
    static string port;
    static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
    static readonly Dictionary<string, int[]> minutes = new Dictionary<string, int[]>();
    static readonly JObject reported = new JObject { ["device_info"] = new JArray(), ["upload_info"] = new JArray(), ["stop_info"] = new JArray() };

    static void Main(string[] args)
    {
        port = args.Length > 0 ? args[0] : "18080";
        data = JObject.Parse(File.ReadAllText(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("API stand-in on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                int status = 200;
                JObject answer;
                lock (data) answer = Handle(ctx.Request.Url.AbsolutePath, ctx.Request.Headers, form, ref status);
                Console.WriteLine(ctx.Request.Url.AbsolutePath + " -> " + status + " " + (answer == null ? "" : answer.ToString(Formatting.None)));
                ctx.Response.StatusCode = status;
                byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToString());
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }
    }

    static JObject Pass(JToken d) => new JObject { ["code"] = "pass", ["data"] = d };
    static JObject Fail(string m) => new JObject { ["code"] = "fail", ["messages"] = m };

    static JObject Handle(string path, NameValueCollection headers, NameValueCollection form, ref int status)
    {
        if (path == "/api/token/")
        {
            JToken acc = data["accounts"].FirstOrDefault(a => (string)a["user_id"] == form["user_id"] && (string)a["password"] == form["password"]);
            if (acc == null) return Fail("아이디 또는 비밀번호가 일치하지 않습니다.");
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = (string)acc["user_id"];
            return Pass(new JObject { ["access_token"] = token });
        }
        if (path == "/api/partner/order_info/")
        {
            JToken acc = data["accounts"].FirstOrDefault(a => (string)a["user_id"] == form["user_id"]);
            if (acc == null || (string)acc["partner_id"] != headers["AuthorizationId"] || (string)acc["partner_key"] != headers["AuthorizationKey"])
                return Fail("인증 정보가 올바르지 않습니다.");
            JToken order = data["orders"].FirstOrDefault(o => (string)o["user_id"] == form["user_id"] && (string)o["invoice_no"] == form["invoice_no"]);
            return order == null ? Fail("주문 정보가 없습니다.") : Pass(order["goods"]);
        }
        if (path == "/stub/grant")
        {
            minutes[form["user_id"]] = new[] { int.Parse(form["total_min"]), int.Parse(form["remain_min"]), int.Parse(form["today_use_min"] ?? "0") };
            return Pass(null);
        }
        if (path == "/stub/revoke")
        {
            tokens.Clear();
            return Pass(null);
        }
        if (path == "/stub/reported") return Pass(reported);

        string auth = headers["Authorization"] ?? "";
        string user;
        if (!auth.StartsWith("Bearer ") || !tokens.TryGetValue(auth.Substring(7), out user))
        {
            status = 401;
            return Fail("Unauthorized");
        }
        JToken account = data["accounts"].First(a => (string)a["user_id"] == user);
        switch (path)
        {
            case "/api/shop_info/":
                return Pass(new JObject
                {
                    ["shop_seq"] = account["shop_seq"],
                    ["data_scan_mode"] = account["data_scan_mode"],
                    ["partner_id"] = account["partner_id"],
                    ["partner_key"] = account["partner_key"],
                    ["couriers"] = data["couriers"]
                });
            case "/api/ftp_list/":
                return Pass(data["ftp_list"]);
            case "/api/service_check/":
                int[] m;
                if (!minutes.TryGetValue(user, out m)) m = new[] { 0, 0, 0 };
                return Pass(new JObject
                {
                    ["total_min"] = m[0],
                    ["remain_min"] = m[1],
                    ["today_use_min"] = m[2],
                    ["stop_set_min"] = data["stop_set_min"],
                    ["goto_url"] = "http://127.0.0.1:" + port + "/"
                });
            case "/api/device_info/":
            case "/api/stop_info/":
                ((JArray)reported[path.Split('/')[2]]).Add(JObject.Parse(form[path.Split('/')[2]]));
                return Pass(null);
            case "/api/upload_info/":
                JObject up = JObject.Parse(form["upload_info"]);
                if (reported["upload_info"].Any(u => (string)u["shop_id"] == user && (string)u["file_name"] == (string)up["file_name"]))
                    return Fail("업로드 된 파일이 있습니다.");
                ((JArray)reported["upload_info"]).Add(up);
                return Pass(null);
            case "/api/vodloadcheck/":
                JObject chk = JObject.Parse(form["upload_info"]);
                JToken done = reported["upload_info"].FirstOrDefault(u => (string)u["shop_id"] == user && (string)u["file_name"] == (string)chk["filename"]);
                JToken server = done == null ? null : data["ftp_list"].FirstOrDefault(f => (int)f["server_seq"] == (int)done["server_seq"]);
                bool stored = server != null && File.Exists((string)server["root"] + (string)done["file_path"] + "/" + (string)done["file_name"]);
                return Pass(new JObject { ["processYn"] = stored ? "Y" : "N" });
        }
        status = 404;
        return Fail("Not found");
    }
}
