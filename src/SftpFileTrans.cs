using Renci.SshNet;
using System;
using System.IO;

namespace WebCam
{
    /// <summary>Uploads the clips to the service's SFTP storage.</summary>
    public class SftpFileTrans
    {
        private SftpClient client;

        /// <summary>Connects to the server; returns whether it connected.</summary>
        public bool SetSFtpServerConn(string addr, int port, string user, string password)
        {
            try
            {
                SetSFtpServerDisConn();
                client = new SftpClient(addr, port, user, password);
                client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(10);
                client.Connect();
                return true;
            }
            catch (Exception)
            {
                client = null;
                return false;
            }
        }

        public void SetSFtpServerDisConn()
        {
            if (client == null) return;
            try
            {
                if (client.IsConnected) client.Disconnect();
                client.Dispose();
            }
            catch (Exception)
            {
            }
            client = null;
        }

        /// <summary>Makes the missing folders of the remote path and works in it.</summary>
        public bool DirChk(string path)
        {
            try
            {
                string dir = path.StartsWith("/") ? "" : client.WorkingDirectory;
                foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    dir += "/" + part;
                    if (!client.Exists(dir)) client.CreateDirectory(dir);
                }
                client.ChangeDirectory(dir == "" ? "/" : dir);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Uploads the file under its own name into the working folder, passing the running byte count on.</summary>
        public bool UploadFile(string localPath, Action<ulong> uploadCallback)
        {
            try
            {
                using (FileStream fs = File.OpenRead(localPath))
                {
                    client.UploadFile(fs, Path.GetFileName(localPath), true, uploadCallback);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
