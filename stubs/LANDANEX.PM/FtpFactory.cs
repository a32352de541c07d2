// Stand-in for the host platform's FTP client (LANDANEX.PM, outside code, not in this repo), written from the
// module's callers (DPCQ upload, Clear download) over the framework's FtpWebRequest. Files travel as GB2312
// text, the encoding their XML declares.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace LANDANEX.PM.BLL.DT
{
    public class FtpFactory
    {
        public delegate void FtpMessage(string message);

        public class FtpException : Exception
        {
            public FtpException(string message, Exception inner) : base(message, inner) { }
        }

        static readonly Encoding Text = Encoding.GetEncoding("GB2312");

        public event FtpMessage HaveMessage;
        public string Server { get; set; }
        public int Port { get; set; } = 21;
        public string Username { get; set; }
        public string Password { get; set; }
        public string RemotePath { get; set; }
        // Seconds.
        public int Timeout { get; set; } = 10;

        public void Upload(string remoteName, string content)
        {
            byte[] data = Text.GetBytes(content);
            Run(remoteName, WebRequestMethods.Ftp.UploadFile, request =>
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            });
        }

        public string[] GetFileList()
        {
            string list = Encoding.UTF8.GetString(Run("", WebRequestMethods.Ftp.ListDirectory, null));
            List<string> names = new List<string>();
            foreach (string line in list.Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    names.Add(line.TrimEnd('\r'));
                }
            }
            return names.ToArray();
        }

        public void Download(string remoteName, string localPath)
        {
            File.WriteAllBytes(localPath, Run(remoteName, WebRequestMethods.Ftp.DownloadFile, null));
        }

        public string DownloadToString(string remoteName)
        {
            return Text.GetString(Run(remoteName, WebRequestMethods.Ftp.DownloadFile, null));
        }

        // Each request opens and closes its own connection, so there is nothing left to close.
        public void Close()
        {
        }

        // Sends one request (send writes its body) and returns the bytes of the reply.
        byte[] Run(string remoteName, string method, Action<FtpWebRequest> send)
        {
            string path = string.IsNullOrEmpty(RemotePath) ? "" : RemotePath.Trim('/', '\\') + "/";
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Server + ":" + Port + "/" + path + remoteName);
                request.Method = method;
                request.Credentials = new NetworkCredential(Username, Password);
                request.Timeout = Timeout * 1000;
                request.KeepAlive = false;
                if (send != null)
                {
                    send(request);
                }
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (MemoryStream data = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(data);
                    HaveMessage?.Invoke(response.StatusDescription.Trim());
                    return data.ToArray();
                }
            }
            catch (WebException ex)
            {
                throw new FtpException(ex.Message, ex);
            }
        }
    }
}
