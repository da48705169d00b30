/*
 * Downloads content over HTTP and attaches network credentials only when both the username and the
 * password are non-empty. The four Download wrappers all call downloadTextFile and differ only in
 * the label written to the error log. They return the response body decoded as UTF-8, or an empty
 * string when the URL is blank or "error" or when the request fails. downloadData instead returns
 * the raw response bytes, or null on failure. IsHTTPBusy is set at the start of downloadTextFile
 * and cleared on each of its return paths.
 */
using System;
using System.IO;
using DorreLia.Models;
using System.Net;
using System.Text;

namespace DorreLia.Services
{
    public class HTMLReadingService
    {
        #region Private Variables

        private bool isHTTPBusy;

        private const int MaxContentLength = 1024 * 16;
        private string CLASS_NAME = "Network Download";
        #endregion

        #region Public Properties
        public bool IsHTTPBusy
        {
            get
            {
                return isHTTPBusy;
            }
        }
        #endregion

        public HTMLReadingService()
        {
        }

        #region Public Methods
        public string DownloadExams(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Exam");
        }

        public string DownloadVersionControl(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Version");
        }

        public string DownloadOSVersionControl(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "OSVersion");
        }

        public string DownloadProgramsToKill(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Control");
        }

        public byte[] downloadData(string url, string username, string password)
        {
            string FuncName = "Download File";
            // The request is created before the try, so a malformed URL throws to the caller
            // instead of being logged.
            WebRequest req = WebRequest.Create(new Uri(url));

            try
            {
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    req.Credentials = new NetworkCredential(username, password);
                }

                WebResponse resp = req.GetResponse();
                Stream stream = resp.GetResponseStream();
                byte[] buffer = new byte[1024];

                int streamLength = (int)resp.ContentLength;

                MemoryStream ms = new MemoryStream();
                // Copies the response in 1 KB chunks until Read returns 0, so the result does not
                // depend on the server reporting a content length.
                while (true)
                {
                    int size = stream.Read(buffer, 0, buffer.Length);
                    if (size == 0)
                    {
                        break;
                    }
                    ms.Write(buffer, 0, size);
                }

                byte[] byteArray = new byte[0];

                byteArray = ms.ToArray();

                stream.Close();
                ms.Close();
                return byteArray;
            }
            catch (Exception a)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, FuncName, a.Message);
                return null;
            }
        }

        #endregion

        #region Private Methods
        private string downloadTextFile(string url, string username, string password, string downloadFunction)
        {
            isHTTPBusy = true;
            string responseText = "";

            // A URL that trims to empty, or that equals "error" in any letter case, returns an
            // empty string without making a request.
            if (url.Trim().ToLower() == "error" || string.IsNullOrEmpty(url.Trim()))
            {
                isHTTPBusy = false;
                return "";
            }

            try
            {
                Random random = new Random();
                // Random.Next excludes its upper bound, so the value lies between 100000 and
                // 99999998; adding it as an r query parameter gives each request a different URL,
                // so a cache keyed on the URL does not serve an earlier response.
                int randomNumber = random.Next(100000, 99999999);

                HttpWebRequest con = (HttpWebRequest)WebRequest.Create(url + "?r=" + randomNumber);

                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    con.Credentials = new NetworkCredential(username, password);
                }
                // GetResponse throws for failing HTTP statuses as well as for network errors; both
                // land in the catch, are logged as "Download " plus the label, and yield an empty
                // string.
                HttpWebResponse HWESRequest = (HttpWebResponse)con.GetResponse();


                Stream ReceiveStream = HWESRequest.GetResponseStream();

                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");

                StreamReader stream = new StreamReader(ReceiveStream, encode);

                responseText = stream.ReadToEnd();

                HWESRequest.Close();
                ReceiveStream.Close();

                isHTTPBusy = false;

                return responseText;

            }
            catch (Exception e)
            {
                isHTTPBusy = false;
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Download " + downloadFunction, e.Message);
                return "";
            }
        }
        #endregion
    }
}
