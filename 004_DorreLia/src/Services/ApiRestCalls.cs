/*
 * Sends the app's requests to the exam server as JSON over WebClient and turns the replies into
 * model objects. Each call builds a payload, posts it and blocks until the server answers. A
 * WebException is caught, and the method then returns null (a default AppSettings for activation,
 * false for the file upload). Most calls build their URL from SessionSettings.AppSettings.APIUrl.
 * The activation call posts to a fixed endpoint instead, so it does not depend on the stored API
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Net;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class ApiRestCalls
    {
        private readonly RestService _restService;
        public ApiRestCalls()
        {
            _restService = new RestService();
        }

        /// <summary>
        /// Posts the school code and the given credentials, then returns the exam list the server
        /// sends back. Returns null when the request fails or the reply body is empty.
        /// </summary>
        public List<RemoteExam> GetExams(string username, string password)
        {
            var examSettings = new Activation();
            // The stored school code is trimmed before it is sent; if SchoolCode is null this
            // throws before any request is made.
            examSettings.SchoolCode = SessionSettings.AppSettings.SchoolCode.Trim();
            examSettings.Username = username;
            examSettings.Password = password;

            var returnJson = string.Empty;

            using (var wc = new WebClient())
            {
                try
                {
                    wc.UseDefaultCredentials = false;

                    // WebHeaderCollection.Add(string) expects the whole header as one "Name:Value"
                    // string.
                    wc.Headers.Add("Content-Type:application/json");
                    wc.Headers.Add("Accept:application/json");

                    // UploadString performs a synchronous POST with the serialized Activation as
                    // the body and returns the response body as a string.
                    returnJson = wc.UploadString(SessionSettings.AppSettings.APIUrl + "/api/software/exams", "POST", JsonConvert.SerializeObject(examSettings));

                }
                catch (WebException wc1)
                {
                    // ProtocolError means the server did answer, but with a non-success status.
                    // The status is read here, but returnJson stays empty, so the method goes on
                    // to return null.
                    if (wc1.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)wc1.Response;
                        var statusCode = httpResponse.StatusCode;
                        var returnValue = httpResponse.StatusDescription;
                    }


                }
                // Check for errors in the return string.

                if (returnJson == string.Empty)
                {

                    // An empty string covers both a failed request and a successful reply with no
                    // body, so callers cannot tell these apart and must check for null.
                    return null;
                }

                // A reply that is not valid JSON for this type throws from JsonConvert to the
                // caller, because this line is outside the try.
                return JsonConvert.DeserializeObject<List<RemoteExam>>(returnJson);
            }

        }

        /// <summary>
        /// Fetches the settings for one school code using the same post-and-deserialize pattern as
        /// GetExams, returning null on failure or an empty reply.
        /// </summary>
        public SchoolSettings GetSchoolSettings(string schoolcode)
        {
            Activation activation = new Activation();
            // The code is trimmed here, so a null schoolcode throws before the request is made.
            activation.SchoolCode = schoolcode.Trim();
            activation.ActivationCode = "";

            var returnJson = string.Empty;

            using (var wc = new System.Net.WebClient())
            {
                try
                {
                    wc.UseDefaultCredentials = false;
                    wc.Headers.Add("Content-Type:application/json");
                    wc.Headers.Add("Accept:application/json");
                    returnJson = wc.UploadString(SessionSettings.AppSettings.APIUrl + "/api/software/schoolsetting", "POST", JsonConvert.SerializeObject(activation));
                }
                catch (WebException wc1)
                {
                    if (wc1.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)wc1.Response;
                        var statusCode = httpResponse.StatusCode;
                        var returnValue = httpResponse.StatusDescription;
                    }

                }
                // Check for errors in the return string.

                if (returnJson == string.Empty)
                {

                    return null;
                }

                return JsonConvert.DeserializeObject<SchoolSettings>(returnJson);
            }

        }

        /// <summary>
        /// Posts the school code, untrimmed, to a fixed activation endpoint rather than APIUrl, so
        /// it can run before any API URL is stored.
        /// </summary>
        public DorreLia.Models.AppSettings GetActivationPost(string schoolcode)
        {
            Activation activation = new Activation();
            activation.SchoolCode = schoolcode;

            var returnJson = string.Empty;

            using (var wc = new System.Net.WebClient())
            {
                try
                {
                    wc.UseDefaultCredentials = false;
                    wc.Headers.Add("Content-Type:application/json");
                    wc.Headers.Add("Accept:application/json");
                    returnJson = wc.UploadString("https://activation-service.example/api/software/appsetting", "POST", JsonConvert.SerializeObject(activation));
                }
                catch (WebException wc1)
                {
                    if (wc1.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)wc1.Response;
                        var statusCode = httpResponse.StatusCode;
                        var returnValue = httpResponse.StatusDescription;
                    }

                }
                // Check for errors in the return string.

                if (returnJson == string.Empty)
                {

                    // Unlike the other calls, failure yields a new default AppSettings instead of
                    // null, so the caller always receives an object.
                    return new DorreLia.Models.AppSettings();
                }

                return JsonConvert.DeserializeObject<DorreLia.Models.AppSettings>(returnJson);
            }

        }

        /// <summary>
        /// Uploads a local exam file to the server under the given guid and reports whether the
        /// upload completed without a WebException.
        /// </summary>
        public Boolean UploadExam(string uniqueFileName, string guid)
        {
            byte[] responsebytes;

            using (WebClient wc = new WebClient())
            {
                try
                {
                    wc.UseDefaultCredentials = false;
                    // UploadFile sends the file as a multipart POST; the guid becomes the last
                    // path segment, so guid "abc" posts to APIUrl +
                    // "/api/software/upload/examfile/abc".
                    responsebytes = wc.UploadFile(SessionSettings.AppSettings.APIUrl + "/api/software/upload/examfile/" + guid, uniqueFileName);

                }
                catch (WebException wc1)
                {
                    if (wc1.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)wc1.Response;
                        var statusCode = httpResponse.StatusCode;
                        var returnValue = httpResponse.StatusDescription;
                    }
                    // Any WebException, whether or not it is a protocol error, makes the method
                    // return false.
                    return false;

                }

                var responsevalue = System.Text.Encoding.ASCII.GetString(responsebytes);
            }
            // True means only that the request returned; the response body is decoded above but
            // not checked.
            return true;


        }

        // Upload the exam information
        public ExamUploadResults UploadExamInformation(RemoteExam examInfo)
        {
            // Posts the whole RemoteExam as JSON and returns the server's ExamUploadResults, or
            // null if the request failed or the reply was empty.
            var responseValues = string.Empty;

            using (var wc = new WebClient())
            {
                try
                {
                    wc.UseDefaultCredentials = false;
                    wc.Headers.Add("Content-Type:application/json");
                    wc.Headers.Add("Accept:application/json");
                    responseValues = wc.UploadString(SessionSettings.AppSettings.APIUrl + "/api/software/upload/examinfo", "POST", JsonConvert.SerializeObject(examInfo));

                }
                catch (WebException wc1)
                {
                    if (wc1.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)wc1.Response;
                        var statusCode = httpResponse.StatusCode;
                        var returnValue = httpResponse.StatusDescription;
                    }
                }

                if (responseValues == string.Empty)
                {

                    return null;
                }

                return JsonConvert.DeserializeObject<ExamUploadResults>(responseValues);


            }

        }
    }
}
