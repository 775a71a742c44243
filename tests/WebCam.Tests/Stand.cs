using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WebCam;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The stand-ins that tests/run.sh starts, and ways into the program's own code.</summary>
static class Stand
{
    public const string Api = "http://127.0.0.1:18080";
    public static readonly string Dir = Application.StartupPath;

    /// <summary>A test's own call to the API stand-in (/stub/grant, /stub/revoke, /stub/reported).</summary>
    public static JObject Stub(string path, NameValueCollection values = null)
    {
        byte[] answer = new WebClient().UploadValues(Api + path, "POST", values ?? new NameValueCollection());
        return JObject.Parse(Encoding.UTF8.GetString(answer));
    }

    public static void Grant(string user, int total, int remain, int today = 0) =>
        Stub("/stub/grant", new NameValueCollection { { "user_id", user }, { "total_min", total.ToString() }, { "remain_min", remain.ToString() }, { "today_use_min", today.ToString() } });

    /// <summary>Signs in as the program's start does, with Config.ini [LOGIN].</summary>
    public static bool SignIn(string user, string password, ref string msg)
    {
        IniFile.urlstr = Api;
        Account.token = "";
        IniFile._iniWrite("LOGIN", "ID", user, Dir + "\\Config.ini");
        IniFile._iniWrite("LOGIN", "PWD", password, Dir + "\\Config.ini");
        return Account.LOGIN(ref msg);
    }

    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    /// <summary>Runs the message loop until done() holds or the time is up.</summary>
    public static bool Pump(Func<bool> done, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>Runs act and answers each message box that it shows; returns their texts.</summary>
    public static List<string> Answering(Action act)
    {
        var texts = new List<string>();
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add(Field<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            act();
        }
        return texts;
    }

    /// <summary>A fresh VOD folder beside the tests.</summary>
    public static string EmptyVod()
    {
        string vod = Path.Combine(Dir, "VOD");
        if (Directory.Exists(vod)) Directory.Delete(vod, true);
        Directory.CreateDirectory(vod);
        return vod;
    }
}
