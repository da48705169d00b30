/*
 * Uploads exam files to the school's HTTP endpoint as multipart form posts with basic network
 * credentials. A final upload is synchronous and retried. A backup upload is fire-and-forget, and
 * its asynchronous callback updates a failure counter that the retry loop checks. Each request
 * goes through HttpWebRequest or HttpClient, depending on the httpclient flag.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DorreLia.Models;
using Newtonsoft.Json.Linq;
using DorreLia.Service;

namespace DorreLia.Services
{
    public class SaveNetworkService
    {
        /// <summary>
        /// _isSuccess is per instance and is never reset, so after one successful UploadExam, later
        /// calls on the same instance make no attempts.
        /// </summary>
        private bool _isSuccess;
        private bool isHTTPBusy;
        private bool httpclient = false;
        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
        }

        public bool IsHTTPBusy
        {
            get
            {
                return isHTTPBusy;
            }
        }

        /// <summary>
        /// MaxContentLength is not read by any method below.
        /// </summary>
        const int MaxContentLength = 16384;
        string CLASS_NAME = "Network Save";
        /// <summary>
        /// intNetworkFail counts backup callback failures. A success resets it to 0, and a count
        /// above 20 stops UploadExam's loop before it tries.
        /// </summary>
        private int intNetworkFail = 0;

        public SaveNetworkService()
        {
        }

        /// <summary>
        /// The loop makes up to four attempts (i = 0 to 3) and stops at the first response
        /// containing "SUCCESS". IsHTTPBusy is true while the loop runs.
        /// </summary>
        public void UploadExam(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure, string email = "")
        {
            int i = 0;
            isHTTPBusy = true;
            while (_isSuccess == false && i <= 3 && intNetworkFail <= 20)
            {
                _isSuccess = HTTPSaveNetwork(strUploadFile, i, url, urlPath, username, password, isSecure, email, String.Empty);
                i++;
            }
            isHTTPBusy = false;
            return;

        }

        public void UploadBackupFile(string strUploadFile, string url, string urlPath, string username, string password, bool isSecure)
        {

            var http = "http://";
            if (isSecure)
            {
                http = "https://";
            }

            if (httpclient)
            {
                // Task.Run followed by Wait blocks the caller until the HttpClient post finishes,
                // even for a backup.
                Task<string> task = Task.Run(() => UploadFilesToUrl(http + url + urlPath, strUploadFile, true, username, password));
                task.Wait();
                var result = task.Result;
                return;
            }
            else
            {
                UploadFilesToRemoteUrl(http + url + urlPath, strUploadFile, true, username, password);
                return;
            }

        }

        /// <summary>
        /// Returns true only when the server response contains "SUCCESS"; the outcome is written to
        /// the error log either way. intNumberOfTries and pingAddress are not read by this method.
        /// </summary>
        private bool HTTPSaveNetwork(string strSaveFile, int intNumberOfTries, string url, string urlPath, string username, string password, bool isSecure, string email = "", string pingAddress = "")
        {
            string strResult = "";
            var http = "http://";
            if (isSecure)
            {
                http = "https://";
            }

            try
            {

                if (httpclient)
                {
                    Task<string> task = Task.Run(() => UploadFilesToUrl(http + url + urlPath, strSaveFile, false, username, password, email));
                    task.Wait();
                    strResult = task.Result;
                }
                else
                {
                    // The WebRequest path catches its own upload errors and returns an empty
                    // string, which counts as a failure here.
                    strResult = UploadFilesToRemoteUrl(http + url + urlPath, strSaveFile, false, username, password, email);
                }

                if (strResult.IndexOf("SUCCESS", 0, StringComparison.Ordinal) > -1)
                {
                    ErrorLogService.WriteErrorLog("Upload Exam", "Successfull", "Exam uploaded successful");
                    return true;
                }
                else
                {
                    ErrorLogService.WriteErrorLog("Upload Exam", "Failed", strResult);
                    return false;
                }
            }

            catch
            {
                // Exceptions outside that inner try, such as WebRequest.Create rejecting the URL,
                // land here and set the failure counter to exactly 1.
                intNetworkFail = 1;
                return false;
            }
        }

        /// <summary>
        /// Builds the multipart body by hand: an optional "userEmail" field, then the file as
        /// "fileExam". Each part is preceded by a CRLF, "--boundary" and a CRLF, and the body ends
        /// with "--boundary--". A backup returns "" right away and its response is handled in
        /// DataUploadCompleted. A final upload waits and returns the response body.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, bool backupFile, string username, string password, string email = "")
        {
            string FUNCTION_NAME = "Uploading Exam Final";
            if (backupFile)
            {
                FUNCTION_NAME = "Uploading Exam Backup";
            }
            HttpWebRequest webrequest = null;

            // This call is outside the try, so a bad URL throws to the caller.
            webrequest = (HttpWebRequest)WebRequest.Create(url);
            webrequest.Credentials = new NetworkCredential(username, password);
            webrequest.ServicePoint.ConnectionLimit = 250;
            if (backupFile)
            {
                // Timeout is in milliseconds: 3 seconds for backups and 7 seconds for final
                // uploads.
                webrequest.Timeout = 3000;
            }
            else
            {
                webrequest.Timeout = 7000;
            }

            try
            {
                // The boundary ends in the current tick count written in hex, so it differs on
                // each call.
                var boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

                var beginBoundary = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                webrequest.ContentType = "multipart/form-data; boundary=" + boundary;
                webrequest.Method = "POST";
                webrequest.KeepAlive = true;

                using (var stream = webrequest.GetRequestStream())
                {
                    // The email part is written only for a non-empty address, and it sits before
                    // the file part.
                    if (!string.IsNullOrEmpty(email))
                    {
                        var emailFormdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                        stream.Write(beginBoundary, 0, beginBoundary.Length);
                        var emailFormitem = string.Format(emailFormdataTemplate, "userEmail", email);
                        var emailFormitembytes = System.Text.Encoding.UTF8.GetBytes(emailFormitem);
                        stream.Write(emailFormitembytes, 0, emailFormitembytes.Length);
                    }
                    stream.Write(beginBoundary, 0, beginBoundary.Length);

                    var formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                    var fileFormItem = string.Format(formdataTemplate, "fileExam", Path.GetFileName(file));
                    var fileformitembytes = System.Text.Encoding.UTF8.GetBytes(fileFormItem);
                    stream.Write(fileformitembytes, 0, fileformitembytes.Length);

                    using (var examFileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        // The file is copied in 4096-byte chunks, and the stream is flushed after
                        // each chunk.
                        var buf = new byte[4096];
                        int bytesRead;
                        while ((bytesRead = examFileStream.Read(buf, 0, buf.Length)) != 0)
                        {
                            stream.Write(buf, 0, bytesRead);
                            stream.Flush();
                        }
                        // The closing boundary gets a trailing "--", which the multipart format
                        // uses to mark the last part.
                        beginBoundary = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                        stream.Write(beginBoundary, 0, beginBoundary.Length);
                        stream.Close();
                        examFileStream.Close();
                        if (backupFile)
                        {
                            // The request object is passed as the async state, so the callback can
                            // call EndGetResponse on it.
                            webrequest.BeginGetResponse(DataUploadCompleted, webrequest);
                            return "";
                        }
                        else
                        {
                            var webresponse = webrequest.GetResponse();
                            var responseStream = webresponse.GetResponseStream();
                            var reader = new StreamReader(responseStream);
                            var response = reader.ReadToEnd();
                            webresponse.Close();
                            responseStream.Close();
                            reader.Close();
                            webrequest = null;
                            return response;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, FUNCTION_NAME, ex.Message);
                return "";
            }
            finally
            {
                webrequest = null;
            }
        }

        /// <summary>
        /// Runs when a backup response arrives. A body containing "SUCCESS" resets intNetworkFail
        /// to 0, and any other body or exception adds 1 to it.
        /// </summary>
        private void DataUploadCompleted(IAsyncResult HTTPwebResponse)
        {
            try
            {

                var httpResponse = (HttpWebRequest)HTTPwebResponse.AsyncState;
                // Calls EndGetResponse with the async result.
                var responseStream = httpResponse.EndGetResponse(HTTPwebResponse).GetResponseStream();
                var reader = new StreamReader(responseStream);
                var response = reader.ReadToEnd();

                if (response.IndexOf("SUCCESS", 0, StringComparison.Ordinal) > -1)
                {
                    intNetworkFail = 0;
                }
                else
                {
                    intNetworkFail++;
                }

            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "DataUploadCompleted", ex.Message);
                intNetworkFail++;
            }
        }

        /// <summary>
        /// Returns an empty string when the file is missing or the post throws; otherwise it
        /// returns the response body.
        /// </summary>
        private async Task<string> UploadFilesToUrl(string url, string file, bool backupFile, string username, string password, string email = "")
        {
            if (!File.Exists(file))
            {
                return "";
            }

            string FUNCTION_NAME = "Uploading Exam Final";
            if (backupFile)
            {
                FUNCTION_NAME = "Uploading Exam Backup";
            }

            try
            {
                using (var client = new HttpClient())
                {
                    using (var content = new MultipartFormDataContent())
                    {
                        content.Add(new StreamContent(new FileStream(file, FileMode.Open, FileAccess.Read)), "fileExam", Path.GetFileName(file));

                        // Only a null email is skipped, so the default "" still adds an empty
                        // "userEmail" part.
                        if (email != null)
                        {
                            content.Add(new StringContent(email), "userEmail");
                        }

                        using (var message = await client.PostAsync(url, content))
                        {
                            var result = await message.Content.ReadAsStringAsync();
                            return result;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, FUNCTION_NAME, ex.Message);
                return "";
            }
        }
    }
}
