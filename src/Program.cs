using System;
using System.Windows.Forms;

namespace WebCam
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Sign-in runs before any window. On failure the message is shown and the main form
            // never opens.
            string msg = "";
            if (!Account.LOGIN(ref msg))
            {
                MessageBox.Show(msg, "로그인");
                return;
            }
            Application.Run(new frmMain());
        }
    }
}
