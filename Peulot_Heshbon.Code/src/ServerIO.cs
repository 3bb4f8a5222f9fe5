using System.Net;
using System.IO;
using System.Linq;
using System.Text;
using System;

namespace Peulot_Heshbon.Code
{
    static class ServerIO
    {
        public static void UploadFile1(string ToPath, string FromPath)
        {
            // Get the object used to communicate with the server.
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(ToPath);
            request.Method = WebRequestMethods.Ftp.UploadFile;

            request.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");

            // Copy the contents of the file to the request stream.
            byte[] fileContents = File.ReadAllBytes(FromPath);
            // ContentLength is the file's byte count.
            request.ContentLength = fileContents.Length;

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(fileContents, 0, fileContents.Length);
            requestStream.Close();

            // The upload is only completed and its status checked when the response is fetched; a
            // server error surfaces here as a WebException.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();


            response.Close();
        }


        public static bool UploadFile(string pathFrom, string pathTo)
        {
            // Get the object used to communicate with the server.
            FileInfo file = new FileInfo(pathFrom);
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(pathTo);
            request.Method = WebRequestMethods.Ftp.UploadFile;

            request.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");

            // Copy the contents of the file to the request stream.
       
            using Stream requestStream = request.GetRequestStream();
            using FileStream fileStream = File.OpenRead(pathFrom);
            int buffLength = 1024;
            byte[] buff = new byte[buffLength];
            // Read returns 0 only at end of file, so the last pass writes zero bytes and then ends
            // the loop; an empty file goes straight to that pass.
            int contentLen = 0;
            //Read Write cycle
            do
            {
                contentLen = fileStream.Read(buff, 0, buffLength);
                //Write Content from the file stream to the FTP Upload Stream 
                requestStream.Write(buff, 0, contentLen);

            } while (contentLen != 0);
            //File upload close
            fileStream.Close();
            requestStream.Close();

            // The upload is completed and its status checked when the response is fetched; a server
            // error surfaces here as a WebException.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
            return true;
        }

        public static bool DeleteFile(System.Uri serverUri)
        {
            // Non-FTP URIs are rejected before any request is made.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }
            // Get the object used to communicate with the server.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverUri);
            request.Method = WebRequestMethods.Ftp.DeleteFile;

            request.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            Console.WriteLine("Delete status: {0}", response.StatusDescription);
            response.Close();
            return true;
        }

        public static bool DownloadFile(string pathFrom, string pathTo)
        {
            // Any failure, whether network, authentication or local file, is reported only as
            // false.
            try
            {
                WebClient request = new WebClient();
                request.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");

                byte[] newFileData = request.DownloadData(pathFrom);
                // File.Create overwrites an existing file at pathTo.
                FileStream file = File.Create(pathTo);
                file.Write(newFileData, 0, newFileData.Length);
                file.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
