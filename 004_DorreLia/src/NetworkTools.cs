using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using HtmlAgilityPack;
using System.IO;
using DorreLia.Utilities;
using DorreLia.Models;

namespace DorreLia
{
    /// <summary>
    /// This class will handle any upload or downloads that the
    /// Electronic Blue book needs.  This can be exam uploads,
    /// backup file uploads and text file downloads
    /// </summary>
    public class NetworkTools
    {
        #region Variables

        private bool isHTTPBusy = false;
        private string CLASS_NAME = "Network Save";
        private const int MaxContentLength = 1024 * 16;
        private int intNetworkFail = 0;
        #endregion Variables

        #region Properties

        public bool IsHTTPBusy
        {
            get { return isHTTPBusy; }                      
        }

        #endregion Properties

        #region Methods

        public string DownloadExams(string pURL, string username, string password)
        {
            // "Exam" only labels error log entries. The download itself is the same for every
            // list.
            return downloadTextFile(pURL, username, password, "Exam");
        }


        /// <summary>
        /// This method will download the version control file
        /// from a website URL
        /// </summary>
        /// <param name="pURL"></param>
        /// <returns></returns>
        public string DownloadVersionControl(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Version");
        }

        public string DownloadOSVersionControl(string pURL, string username, string password)
        {
            // This logs under the same "Version" label as DownloadVersionControl, so log entries
            // from the two cannot be told apart.
            return downloadTextFile(pURL, username, password, "Version");
        }

        /// <summary>
        /// This method will download a file from the www using
        /// a URL.  This will download programs to kill
        /// </summary>
        /// <param name="pURL"></param>
        /// <returns></returns>
        public string DownloadProgramsToKill(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Control");
        }

        /// <summary>
        /// This method will upload a exam to a file upload server.
        /// This will use the URL that is setup in the computer
        /// </summary>
        /// <param name="strUploadFile"></param>
        public bool UploadExam(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure, string email = "", string pingAddress = "")
        {
            bool boolResults = false;
            int intTries = 0;

            // IsHTTPBusy stays true for every retry. Downloads that run at the same time also set
            // and clear this same flag.
            isHTTPBusy = true;

            // Each pass makes one upload attempt, so at most four attempts run (tries 0 to 3). The
            // loop also stops once intNetworkFail passes 20, and that counter is only raised by
            // backup uploads that return without "SUCCESS". An exception inside HTTPSaveNetwork
            // sets the counter back to 1.
            while (!boolResults && !(intTries > 3 | intNetworkFail > 20))
            {
                boolResults = HTTPSaveNetwork(strUploadFile, intTries, url, urlPath, username, password, isSecure, email, pingAddress);

                intTries++;
            }

            isHTTPBusy = false;

            return boolResults;
        }

        /// <summary>
        /// This method will allow the backup file to be uploaded
        /// to the remote server
        /// </summary>
        /// <param name="strUploadFile"></param>
        public void UploadBackupFile(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure, string pingAddress)
        {
            // With isSecure the post goes over HTTPS, otherwise plain HTTP. url holds only the
            // host part and urlPath is appended to it.
            if (isSecure)
            {  
                // Backup uploads send no email field and return before the server answers.
                UploadFilesToRemoteUrl("https://" + url + urlPath, strUploadFile, true, username, password, "");
            }
            else
            {
                UploadFilesToRemoteUrl("http://" + url + urlPath, strUploadFile, true, username, password, "");
            }
        }

        /// <summary>
        /// This will download the file from the internet (http)
        /// and returns and array of bytes.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public byte[] downloadData(string url, string username, string password)
        {
            // Determine the path to the file.
            const string DOWNLOAD_FUNCTION = "Download File";
            // An invalid URL throws here, outside the try block, so the caller sees the exception.
            Uri myUri = new Uri(url);
            WebRequest myWebRequest = WebRequest.Create(myUri);
            try
            {
                if ((!string.IsNullOrEmpty(username)) && (!string.IsNullOrEmpty(password)))
                {
                    myWebRequest.Credentials = new NetworkCredential(username, password);
                }
                

                WebResponse webResponse = myWebRequest.GetResponse();

                Stream stream = webResponse.GetResponseStream();

                byte[] buffer = new byte[1024];

                // totalSize is read but not used. ContentLength is -1 when the server sends no
                // length.
                int totalSize = (int)webResponse.ContentLength;

                //Buffer the download in memory
                MemoryStream memStream = new MemoryStream();

                // The response is read in 1 KB chunks until Read returns 0, so any length is
                // collected without relying on ContentLength.
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);

                    if (read == 0) { break; }

                    memStream.Write(buffer, 0, read);

                }

                byte[] data = new byte[0];

                data = memStream.ToArray();

                stream.Close();
                memStream.Close();

                return data;
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, DOWNLOAD_FUNCTION, ex.Message, false);
                // Callers get null on any failure, as opposed to the "" returned by the text
                // downloads.
                return null;
            }
        }

        /// <summary>
        /// This will download a text file from the www using url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string downloadTextFile(string url, string username, string password,
            string downloadFunction)
        {
            isHTTPBusy = true;
            string webResponse = "";

            // A configured URL of "error" or a blank one means there is nothing to fetch, and
            // callers receive "". isHTTPBusy stays true on this path because it was set before the
            // check.
            if ((url.Trim().ToLower() == "error") || string.IsNullOrEmpty(url.Trim()))
            {
                return "";
            }
            else
            {

                try
                {
                    // The random query value gives each request a different URL, so a cached copy
                    // of the list is not returned. The range is 100000 to 99999998 inclusive.
                    Random rnd = new Random();

                    int newRND = rnd.Next(100000, 99999999);

                    // It joins an existing query string with "&".
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url + (url.Contains("?") ? "&" : "?") + "r=" + newRND.ToString());

                    if ((!string.IsNullOrEmpty(username)) && (!string.IsNullOrEmpty(password)))
                    {
                        httpWebRequest.Credentials = new NetworkCredential(username, password);
                    }

                    HttpWebResponse myWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    Stream responseStream = myWebResponse.GetResponseStream();

                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");

                    // Pipe the stream to a higher level stream reader with the required encoding format.
                    StreamReader readStream = new StreamReader(responseStream, enc);

                    webResponse = readStream.ReadToEnd();

                    myWebResponse.Close();
                    responseStream.Close();
                    // Only the cleaned body is returned. HTML pages are reduced to their body text
                    // by cleanHTML.
                    isHTTPBusy = false;

                    return cleanHTML(webResponse);
                }
                catch (Exception ex)
                {
                    isHTTPBusy = false;
                    ErrorLog.RecordError(CLASS_NAME, "Download " + downloadFunction, ex.Message,
                        false);
                    return "";
                }
            }
        }


        /// <summary>
        /// This will check the return file path and check for 
        /// correct content.  It will return the only the content requested
        /// </summary>
		/// <param name="webResponse"></param>
        /// <returns></returns>
        private string cleanHTML(string webResponse)
        {
            const string FUNCTION = "Clean Web Download";
            try
            {
                // The page is only cleaned when it lacks either "Classes" or "RemoveProcess". A
                // response holding both is passed through unchanged.
                if ((!webResponse.Contains("Classes")) || (!webResponse.Contains("RemoveProcess")))
                {
                    if (webResponse == "") return "";

                    try
                    {
                        HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
                        htmlDocument.LoadHtml(webResponse);
                        // This keeps only the text of the body element and drops line breaks and
                        // "/form". If there is no body element, the call throws, and the inner
                        // catch returns the raw response instead.
                        string strText = htmlDocument.DocumentNode.SelectSingleNode("//body").InnerText;
                        strText = strText.Replace("\r\n", "");
                        strText = strText.Replace("/form", "");
                        return strText.Trim();
                    }
                    catch { return webResponse; }
                }
                else
                {
                    return webResponse;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, FUNCTION, ex.Message, false);
                return webResponse;
            }
        }

        /// <summary>
        /// This method will check in the take home exam once
        /// the student has finished
        /// </summary>
        /// <param name="url"></param>
        /// <param name="urlPathWithData"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool CheckOutTakehomExam(string url, string urlPathWithData, string username, string password)
        {
            string webResponse = "";

            // urlPathWithData is appended as is. The caller must supply the scheme in url and any
            // query data already encoded.
            WebRequest myWebRequest = WebRequest.Create(url + urlPathWithData);

            if ((!string.IsNullOrEmpty(username)) && (!string.IsNullOrEmpty(password)))
            {
                myWebRequest.Credentials = new NetworkCredential(username, password);
            }

            WebResponse myWebResponse = myWebRequest.GetResponse();

            using (StreamReader sr = new StreamReader(myWebResponse.GetResponseStream()))
            {

                webResponse = sr.ReadToEnd();
            }


            // A check-out succeeds only if the response body contains "SUCCESS". Network errors
            // are not caught here and reach the caller.
            if (webResponse.Contains("SUCCESS"))
            {                
                return true;
            }

            return false;

        }

        /// <summary>
        /// This method will call methods to upload the file
        /// to the web server.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="strSaveFile"></param>
        /// <param name="intNumberOfTries"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
		private bool HTTPSaveNetwork(string strSaveFile, int intNumberOfTries,
            string url, string urlPath, string username, string password, bool isSecure, string email  = "", string pingAddress = "")
        {
            string webResponse = "";
            try
            {
                if (isSecure)
                {
                    webResponse = UploadFilesToRemoteUrl("https://" + url + urlPath,
                        strSaveFile, false, username, password, email);

                }
                else
                {
                    webResponse = UploadFilesToRemoteUrl("http://" + url + urlPath,
                        strSaveFile, false, username, password, email);

                }
                    

                // The server signals acceptance by including "SUCCESS" anywhere in the body. Any
                // other text, including the "" returned after a caught upload error, counts as a
                // failed try.
                if (webResponse.IndexOf("SUCCESS", 0) > -1)
                {
                    ErrorLog.RecordError("Upload Exam", "Successfull", "Exam uploaded successful", false);
                    return true;
                }
                else
                {
                    ErrorLog.RecordError("Upload Exam", "Failed", webResponse, false);
                    return false;
                }
            }
            catch { intNetworkFail = 1; return false; }
        }


        /// <summary>
        /// This method will upload the file via web transfer
        /// </summary>
        /// <param name="url"></param>
        /// <param name="file"></param>
        /// <param name="backupFile"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private string UploadFilesToRemoteUrl(string url, string file, bool backupFile,
            string username, string password, string email = "")
        {
            string FUNCTION = "Uploading Exam Final";

            if (backupFile)
            {
                FUNCTION = "Uploading Exam Backup";
            }

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            // This timeout applies to the synchronous GetRequestStream and GetResponse calls. It
            // does not apply to BeginGetResponse.
            req.Timeout = 3000;
            try
            {
                // The boundary comes from the current tick count in hex, with a long dash prefix,
                // so it is unlikely to appear inside the file bytes. Each part starts with CRLF,
                // then "--" and the boundary.
                string boundary = "----------------------------" +
                DateTime.Now.Ticks.ToString("x");
                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                req.ContentType = "multipart/form-data; boundary=" + boundary;
                req.Method = "POST";
                req.KeepAlive = true;

                if ((!string.IsNullOrEmpty(username)) && (!string.IsNullOrEmpty(password)))
                {
                    req.Credentials = new NetworkCredential(username, password);
                }


                Stream requestStream = req.GetRequestStream();

                // The userEmail field is sent only when an email is given. It must come before the
                // file part because it shares the same opening boundary format.
                if (!string.IsNullOrEmpty(email))
                {
                    const string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                    requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                    string formItem = string.Format(formdataTemplate, "userEmail", email);
                    byte[] formItemBytes = System.Text.Encoding.UTF8.GetBytes(formItem);
                    requestStream.Write(formItemBytes, 0, formItemBytes.Length);
                }

                requestStream.Write(boundarybytes, 0, boundarybytes.Length);

                string headerTemplate =
                    "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
                    "Content-Type: application/octet-stream\r\n\r\n";
                string header = string.Format(headerTemplate, "fileExam", Path.GetFileName(file));

                byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                requestStream.Write(headerbytes, 0, headerbytes.Length);

                FileStream fileStream = new FileStream(file,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read);

                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                    requestStream.Flush();
                }

                // The closing boundary has a trailing "--" that ends the multipart body. The
                // server may reject the post without it.
                boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                requestStream.Close();

                fileStream.Close();

                // Backup uploads do not wait for the server. The result is read in
                // DataUploadCompleted, so callers always get "" for a backup.
                if (backupFile)
                {
                    // This just means that this is not
                    // an emergency send of the file
                    req.BeginGetResponse(new
                        AsyncCallback(DataUploadCompleted),
                        req);

                    return "";
                }
                else
                {
                    // This is an emergency send and
                    // send so we want to wait
                    System.Net.WebResponse webResponse =
                        req.GetResponse();

                    System.IO.Stream s =
                        webResponse.GetResponseStream();

                    System.IO.StreamReader sr =
                        new System.IO.StreamReader(s);

                    string strResponse = sr.ReadToEnd();
                    webResponse.Close();
                    return strResponse;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, FUNCTION, ex.Message, false);
                return "";
            }
            finally
            {
                req = null;
            }

        }

        /// <summary>
        /// This method will wait until the file upload has completed
        /// </summary>
        /// <param name="HTTPwebResponse"></param>
        private void DataUploadCompleted(IAsyncResult HTTPwebResponse)
        {
            // This runs on a thread-pool thread after BeginGetResponse. AsyncState is the request
            // that UploadFilesToRemoteUrl passed in, and GetResponse on it returns the response
            // that has already been started. A refused backup counts as a failed one.
            string strResponse = "";
            try
            {
                HttpWebRequest r = (HttpWebRequest)HTTPwebResponse.AsyncState;
                System.Net.WebResponse webResponse = r.GetResponse();
                System.IO.Stream s = webResponse.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(s);
                strResponse = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, "Data Upload Completed", ex.Message, false);
            }

            if (strResponse.IndexOf("SUCCESS", 0) > -1)
            {
                intNetworkFail = 0;
            }
            else
            {
                // Each backup response without "SUCCESS" adds one, and a value above 20 stops
                // UploadExam before its first attempt. A successful backup resets it to 0.
                intNetworkFail++;

            }

        }
        #endregion Methods
    }
}
