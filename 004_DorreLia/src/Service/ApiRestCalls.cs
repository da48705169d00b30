/*
 * Wraps the program's calls to a remote REST API. Each method builds a request body, posts it with
 * a fresh WebClient and turns the reply into a model object. Most endpoints are built from
 * SessionSettings.AppSettings.APIUrl, but the activation lookup posts to a fixed host, so it does
 * not depend on APIUrl being set. The exam upload and exam info calls both read
 * SessionSettings.ExamSettings, so exam settings must be loaded before either is called. Every
 * WebException is caught and leaves the reply empty, which the methods report as null, false or a
 * default AppSettings rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using DorreLia.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace DorreLia.Service
{
    public class ApiRestCalls
    {

        /// <summary>
        /// Posts the configured school code with the given credentials and returns the exams the
        /// server lists. It returns null when the call fails or the body is empty. A reply that is
        /// not a JSON array of exams throws from the deserializer, since only WebException is
        /// caught.
        /// </summary>
        public List<RemoteExam> GetExams(string username, string password)
        {
            Activation activation = new Activation();
            // Trim needs SchoolCode to be set; a null code throws before any request is made.
            activation.SchoolCode = SessionSettings.AppSettings.SchoolCode.Trim();
            activation.Username = username;
            activation.Password = password;
            string apiResult = string.Empty;

            using (var client = new WebClient())
            {
                try
                {
                    client.UseDefaultCredentials = false;
                    // Headers are added in "name:value" form, declaring the body as JSON and
                    // asking for JSON back.
                    client.Headers.Add("Content-Type:application/json");
                    client.Headers.Add("Accept:application/json");
                    apiResult = client.UploadString($"{SessionSettings.AppSettings.APIUrl}/api/software/exams", "POST", JsonConvert.SerializeObject(activation));

                }
                catch (WebException wex)
                {
                    // Only protocol errors carry an HTTP response to read. Other failures, such as
                    // timeouts or name lookup errors, fall through with apiResult still empty.
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = ((HttpWebResponse)wex.Response);
                        var statusCode = (int)response.StatusCode;
                        var status = response.StatusDescription;
                    }
                }

                // An empty string means either the request failed or the server sent no body; both
                // cases map to null.
                if (apiResult == string.Empty)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<List<RemoteExam>>(apiResult);
                }
            }
            
        }

        /// <summary>
        /// Looks up the settings for a school code, sending ActivationCode as an empty string. It
        /// returns null on network failure, on an empty reply, or on a reply that cannot be parsed
        /// as SchoolSettings.
        /// </summary>
        public SchoolSettings GetSchoolSettings(string schoolcode)
        {
            Activation activation = new Activation();
            activation.SchoolCode = schoolcode.Trim();
            activation.ActivationCode = "";
            string apiResult = string.Empty;

            using (var client = new WebClient())
            {
                try
                {
                    client.UseDefaultCredentials = false;
                    client.Headers.Add("Content-Type:application/json");
                    client.Headers.Add("Accept:application/json");
                    apiResult = client.UploadString($"{SessionSettings.AppSettings.APIUrl}/api/software/schoolsetting", "POST", JsonConvert.SerializeObject(activation));

                }
                catch (WebException wex)
                {
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = ((HttpWebResponse)wex.Response);
                        var statusCode = (int)response.StatusCode;
                        var status = response.StatusDescription;
                    }
                    else
                    {

                    }
                }
            }
            // This is a trial parse. If the reply is not valid SchoolSettings JSON, the exception
            // is swallowed and apiResult is cleared, so the method returns null instead of
            // throwing. A valid reply is then parsed a second time below.
            try
            {
                SchoolSettings schoolSettings = JsonConvert.DeserializeObject<SchoolSettings>(apiResult);
            }
            catch
            {
                apiResult = string.Empty;
            }

            if (apiResult == string.Empty)
            {
                return null;
            }
            else
            {
                return JsonConvert.DeserializeObject<SchoolSettings>(apiResult); ;
            }
        }

        /// <summary>
        /// Fetches application settings for a school from the fixed activation host, not from
        /// APIUrl. Only SchoolCode is set in the body, and unlike the other calls it is not
        /// trimmed.
        /// </summary>
        public AppSettings GetActivationPost(string schoolcode, bool updateOnly)
        {
            Activation activation = new Activation();
            activation.SchoolCode = schoolcode;
            string apiResult = string.Empty;

            using (var client = new WebClient())
            {
                try
                {
                    client.UseDefaultCredentials = false;
                    client.Headers.Add("Content-Type:application/json");
                    client.Headers.Add("Accept:application/json");
                    apiResult = client.UploadString($"https://activation.example/api/software/appsetting", "POST", JsonConvert.SerializeObject(activation));

                }
                catch (WebException wex)
                {
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = ((HttpWebResponse)wex.Response);
                        var statusCode = (int)response.StatusCode;
                        var status = response.StatusDescription;
                    }
                }
            }

            if (apiResult == string.Empty)
            {
                // On failure, updateOnly callers get null, so they can tell the failure apart. All
                // other callers get a default-constructed AppSettings and never see null.
                if (updateOnly)
                {
                    return null;
                }
                else
                {
                    return new AppSettings();

                }
            }
            else
            {
                return JsonConvert.DeserializeObject<AppSettings>(apiResult);
            }
        }

        /// <summary>
        /// Sends the file at filename as a multipart POST to an endpoint specific to the exam's
        /// GUID. It returns false when a WebException is thrown and true whenever UploadFile
        /// completes, whatever the response contains.
        /// </summary>
        public bool UploadExam(string filename)
        {
            using (System.Net.WebClient Client = new System.Net.WebClient())
            {
                byte[] responseArray;
                try
                {
                    Client.UseDefaultCredentials = false;
                    // The GUID is part of the URL path, so SessionSettings.ExamSettings must be
                    // loaded before this call.
                    responseArray = Client.UploadFile($"{SessionSettings.AppSettings.APIUrl}/api/software/upload/examfile/{ SessionSettings.ExamSettings.GUID}", "Post", filename);
                }
                catch(WebException wex)
                {
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = ((HttpWebResponse)wex.Response);
                        var statusCode = (int)response.StatusCode;
                        var status = response.StatusDescription;
                    }
                    return false;
                }
                string apiResult = System.Text.Encoding.ASCII.GetString(responseArray);
            }
            
            return true;
        }

        /// <summary>
        /// Posts the whole SessionSettings.ExamSettings object as JSON and returns the server's
        /// upload results, or null if the call failed or returned nothing.
        /// </summary>
        public ExamUploadResults UploadExamInformation()
        {
            string apiResult = string.Empty;

            using (var client = new WebClient())
            {
                try
                {
                    client.UseDefaultCredentials = false;
                    client.Headers.Add("Content-Type:application/json");
                    client.Headers.Add("Accept:application/json");
                    apiResult = client.UploadString($"{SessionSettings.AppSettings.APIUrl}/api/software/upload/examinfo", "POST", JsonConvert.SerializeObject(SessionSettings.ExamSettings));

                }
                catch (WebException wex)
                {
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = ((HttpWebResponse)wex.Response);
                        var statusCode = (int)response.StatusCode;
                        var status = response.StatusDescription;
                    }
                }

                if (apiResult == string.Empty)
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<ExamUploadResults>(apiResult);
                }
            }
        }
    }
}
