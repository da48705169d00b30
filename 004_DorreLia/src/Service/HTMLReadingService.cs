/*
 * Moves files between this machine and web servers. The Download methods fetch text files through
 * downloadTextFile, downloadData fetches raw bytes, and UploadExam and UploadBackupFile send an
 * exam file as a multipart form POST through UploadFilesToRemoteUrl. Final uploads wait for the
 * reply and are retried by UploadExam through HTTPSaveNetwork. Backup uploads return at once, and
 * DataUploadCompleted reads their reply later. Two instance fields tie these together: isHTTPBusy
 * marks a transfer in progress, and intNetworkFail counts failures and, once above 20, stops
 * UploadExam from trying.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace DorreLia.Service
{
    /*
     * 
     * The following class is used to view/download HTML web-pages
     * to see if a new blue-book version exists and also to download exam files
     * 
     */
    public class HTMLReadingService
    {
        private const int MaxContentLength = 16384;
        /// <summary>
        /// Shared with the backup callback, which resets it to 0 on a SUCCESS reply and adds one on
        /// any other outcome, and with HTTPSaveNetwork, which sets it to 1 when an attempt throws.
        /// </summary>
        private int intNetworkFail;
        private bool isHTTPBusy = false;
        /// <summary>
        /// Used as the class label in the log lines for download and upload errors.
        /// </summary>
        private string CLASS_NAME = "Network Save";

        public HTMLReadingService()
        {

        }

        /// <summary>
        /// Set by downloadTextFile and UploadExam while they work; downloadData and backup uploads
        /// do not touch it.
        /// </summary>
        public bool IsHTTPBusy
        {
            get { return isHTTPBusy; }
        }

        // pURL = location to exams
        public string DownloadExams(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Exam");
        }

        /// <summary>
        /// DownloadVersionControl and DownloadOSVersionControl make the same call, so both log
        /// failures as "Download Version".
        /// </summary>
        public string DownloadVersionControl(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Version");
        }

        public string DownloadOSVersionControl(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Version");
        }

        /// <summary>
        /// Logs failures as "Download Control"; like the other Download methods, it returns an
        /// empty string on any failure.
        /// </summary>
        public string DownloadProgramsToKill(string pURL, string username, string password)
        {
            return downloadTextFile(pURL, username, password, "Control");
        }

        /// <summary>
        /// Repeats the final upload until an attempt succeeds. intNumberOfTries runs 0 through 3,
        /// so there are at most four attempts; three failures then a success returns true after
        /// four calls. If intNetworkFail is already above 20, the loop body never runs and false is
        /// returned without contacting the server.
        /// </summary>
        public bool UploadExam(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure, string email = "", string pingAddress = "")
        {
            bool blnFileUploaded = false;
            int intNumberOfTries = 0;
            isHTTPBusy = true;

            while (!blnFileUploaded && !(intNumberOfTries > 3 | intNetworkFail > 20))
            {
                blnFileUploaded = HTTPSaveNetwork(strUploadFile, intNumberOfTries, url, urlPath, username, password, isSecure, email, pingAddress);
                intNumberOfTries += 1;
            }

            isHTTPBusy = false;
            return blnFileUploaded;
        }

        /// <summary>
        /// Starts a backup upload and returns before the server replies. The outcome only shows up
        /// in intNetworkFail through DataUploadCompleted, and nothing is retried here.
        /// </summary>
        public void UploadBackupFile(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure, string pingAddress)
        {
            if (isSecure)
            {
                UploadFilesToRemoteUrl("https://" + url + urlPath, strUploadFile, true, username, password);
            }
            else
            {
                UploadFilesToRemoteUrl("http://" + url + urlPath, strUploadFile, true, username, password);
            }
        }

        /// <summary>
        /// Reads the whole response body into memory in 1024-byte chunks, so the size need not be
        /// known in advance. new Uri and WebRequest.Create run before the try, so a malformed url
        /// throws to the caller. Later failures are logged and return null, whereas
        /// downloadTextFile returns an empty string.
        /// </summary>
        public byte[] downloadData(string url, string username, string password)
        {
            string CLASS_FUNCTION = "Download File";
            Uri uri = new Uri(url);
            WebRequest webReq = WebRequest.Create(uri);

            try
            {
                // Credentials are attached only when both username and password are non-empty;
                // otherwise the request goes out without them.
                if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                {
                    webReq.Credentials = new NetworkCredential(username, password);
                }

                WebResponse req = webReq.GetResponse();

                Stream fStream = req.GetResponseStream();
                byte[] buffer = new byte[1024];

                int intFileSize = (int)req.ContentLength;

                // Pepare for dowload and 
                // Stream the data in 1024 bytes chuncks
                MemoryStream memStream = new MemoryStream();
                while (true)
                {
                    int intSize = fStream.Read(buffer, 0, buffer.Length);
                    // Read returning 0 marks the end of the stream; a short read just writes fewer
                    // bytes.
                    if (intSize == 0) break;
                    memStream.Write(buffer, 0, intSize);
                }

                byte[] results = new byte[0];

                results = memStream.ToArray();

                fStream.Close();
                memStream.Close();

                return results;
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, CLASS_FUNCTION, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns "" at once for a url that is blank or reads "error" in any letter case, with or
        /// without surrounding spaces; a null url throws before the try. Inside the try, isHTTPBusy
        /// is cleared on both the success and the failure path.
        /// </summary>
        private string downloadTextFile(string url, string username, string password, string downloadFunction)
        {
            isHTTPBusy = true;


            string content = "";
            if (url.Trim().ToLower() == "error" || string.IsNullOrEmpty(url.Trim()))
            {
                return "";
            }

            try
            {
                // Send a random token to make sure we don't download cached file
                Random random = new Random();
                // Random.Next excludes its upper bound, so the value lies between 100000 and
                // 99999998, and a fresh value each call keeps caches from serving an old copy. It
                // is appended as "?r=", for example "/version.txt?r=4821907".
                int randomNumber = random.Next(100000, 99999999);

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url + "?r=" + randomNumber.ToString());

                if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                {
                    webRequest.Credentials = new NetworkCredential(username, password);
                }

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

                Stream streamData = webResponse.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the server declares.
                Encoding encoding = Encoding.GetEncoding("utf-8");
                StreamReader reader = new StreamReader(streamData, encoding);

                content = reader.ReadToEnd();

                webResponse.Close();
                streamData.Close();

                isHTTPBusy = false;
                return content;
            }
            catch (Exception ex)
            {
                isHTTPBusy = false;
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Download " + downloadFunction, ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Makes one attempt at a final upload. It prefixes https or http to url + urlPath and
        /// succeeds only when the reply contains "SUCCESS" in exactly that case, logging either
        /// outcome. UploadFilesToRemoteUrl catches its own errors and returns "", which lands in
        /// the failure branch here.
        /// </summary>
        private bool HTTPSaveNetwork(string strSaveFile, int intNumberOfTries, string url, string urlPath, string username, string password, bool isSecure, string email = "", string pingAddress = "")
        {
            string results = "";

            try
            {
                if (isSecure)
                {
                    results = UploadFilesToRemoteUrl("https://" + url + urlPath, strSaveFile, false, username, password, email);
                }
                else
                {
                    results = UploadFilesToRemoteUrl("http://" + url + urlPath, strSaveFile, false, username, password, email);
                }

                if (results.IndexOf("SUCCESS", 0, StringComparison.CurrentCulture) > -1)
                {
                    ErrorLogService.WriteErrorLog("Upload Exam", "Successfull", "Exam uploaded successful");
                    return true;
                }
                else
                {
                    ErrorLogService.WriteErrorLog("Upload Exam", "Failed", results);

                    return false;
                }
            }

            catch
            {
                intNetworkFail = 1;
                return false;
            }
        }

        /// <summary>
        /// Builds a multipart/form-data POST by hand and returns the reply body, or "" for a backup
        /// or any failure. The body holds a userEmail field when email is non-empty, then a
        /// fileExam part with the file's bytes, then the closing boundary. The 3000 ms timeout
        /// covers the synchronous request-stream and response calls.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, bool backupFile, string username, string password, string email = "")
        {
            string CLASS_FUNCTION = "Uploading Exam Final";

            if (backupFile)
            {
                CLASS_FUNCTION = "Uploading Exam Backup";
            }

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Timeout = 3000;

            try
            {
                // The boundary is a run of dashes plus the current tick count in hex, which makes
                // it unlikely to occur inside the file data. Each part opens with CRLF, two
                // dashes, the boundary and CRLF.
                string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                webRequest.Method = "POST";
                webRequest.KeepAlive = true;
                if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                {
                    webRequest.Credentials = new NetworkCredential(username, password);
                }


                Stream requestStream = webRequest.GetRequestStream();

                if (!String.IsNullOrEmpty(email))
                {
                    string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                    requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, "userEmail", email);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    requestStream.Write(formitembytes, 0, formitembytes.Length);
                }
                requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                // Only the bare file name is sent, so C:\Data\exam1.txt goes out with filename
                // "exam1.txt".
                string header = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "fileExam", Path.GetFileName(file));
                var headerbytes = System.Text.Encoding.UTF8.GetBytes(header);

                requestStream.Write(headerbytes, 0, headerbytes.Length);


                FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
                var buffer = new byte[4096];
                var bytesRead = 0;
                // Copies the file in 4096-byte blocks straight into the request stream, so a large
                // file is never loaded whole into memory.
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                    requestStream.Flush();
                }
                // The last boundary ends with two extra dashes, which marks the end of the form;
                // the request stream is closed before any response is asked for.
                boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                requestStream.Close();
                fileStream.Close();


                // A backup starts the response asynchronously, hands the request to
                // DataUploadCompleted through AsyncState and returns "" at once. A final upload
                // blocks and returns the reply text for the SUCCESS check in HTTPSaveNetwork.
                if (backupFile)
                {
                    webRequest.BeginGetResponse(new AsyncCallback(DataUploadCompleted), webRequest);
                    return "";
                }
                else
                {
                    WebResponse webResponse = webRequest.GetResponse();
                    Stream responseStream = webResponse.GetResponseStream();
                    StreamReader reader = new StreamReader(responseStream);

                    string results = reader.ReadToEnd();
                    webResponse.Close();

                    return results;
                }

            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, CLASS_FUNCTION, ex.Message);
                return "";
            }
            finally
            {
                webRequest = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; an exception from EndGetResponse or the read is logged and
        /// counts as a failed upload.
        /// </summary>
        private void DataUploadCompleted(IAsyncResult HTTPwebResponse)
        {
            // The request arrives through AsyncState from the BeginGetResponse call, because the
            // callback receives only the IAsyncResult.
            HttpWebRequest webRequest = (HttpWebRequest)HTTPwebResponse.AsyncState;

            try
            {
                using (WebResponse webResponse = webRequest.EndGetResponse(HTTPwebResponse))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    string results = reader.ReadToEnd();

                    // A SUCCESS reply resets the count to 0, so the limit of 20 checked by
                    // UploadExam is reached only through a run of failures with no success between
                    // them.
                    if (results.IndexOf("SUCCESS", 0, StringComparison.CurrentCulture) > -1)
                    {
                        intNetworkFail = 0;
                    }
                    else
                    {
                        intNetworkFail++;
                    }
                }
            }
            catch (Exception ex)
            {
                intNetworkFail++;
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Uploading Exam Backup", ex.Message);
            }
        }
    }
}
