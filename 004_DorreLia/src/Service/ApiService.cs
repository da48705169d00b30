/*
 * Sends JSON requests to the school server whose base address is
 * SessionSettings.SchoolSettings.HTTPServer. ApiGet, ApiDelete and ApiPost attach whatever
 * SessionSettings.Token holds at call time as a Bearer authorization header. AuthenticateUserPost
 * posts a username and password to the server's /api/token route and sends no token. ApiGet and
 * ApiDelete log failures through ErrorLog and return null. ApiPost and AuthenticateUserPost catch
 * only WebException, and on one they fall back to an empty string or to the locally built user.
 */
using DorreLia.Models;
using DorreLia.Utilities;
using Newtonsoft.Json;
using System;
using System.Net;

namespace DorreLia.Service
{
    public static class ApiService
    {
        /// <summary>
        /// Builds the URL by plain concatenation, so a base with no trailing slash plus a path that
        /// starts with "/" gives exactly one slash between them.
        /// </summary>
        public static string ApiGet(string path)
        {
            string apiUrl = SessionSettings.SchoolSettings.HTTPServer + path;

            WebClient client = new WebClient();
            client.Headers["User-Agent"] = "Mozilla/5.0 (Windows; U; MSIE 9.0; Windows NT 9.0; en-US)";
            client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
            client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            try
            {
                // Any exception from the GET, including an HTTP error status, is caught below,
                // logged under the same fixed message and turned into a null return, so callers
                // must check for null rather than catch.
                var json = client.DownloadString(apiUrl);
                return json;
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError("ApiConnection", "Failed Authentication", ex.Message, false);
            }
            return null;
        }

        public static string ApiDelete(string path)
        {
            string apiUrl = SessionSettings.SchoolSettings.HTTPServer + path;

            WebClient client = new WebClient();
            client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
            client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            try
            {
                // WebClient has no delete method, so UploadString with method "DELETE" and an
                // empty body sends the request; the reply body, possibly empty, is returned.
                var json = client.UploadString(apiUrl, "DELETE", "");
                return json;
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError("ApiConnection", "Failed Authentication", ex.Message, false);
            }
            return null;
        }


        /// <summary>
        /// Unlike ApiGet and ApiDelete, this adds no HTTPServer prefix and sets no BaseAddress, so
        /// path must already be an absolute URL. JsonObject is sent unchanged, so it must already
        /// be serialized JSON.
        /// </summary>
        public static string ApiPost(string path, string JsonObject)
        {
            string JsonString = string.Empty;
            using (WebClient webClient = new WebClient())
            {
                // Only WebException is caught, and any other exception propagates; after a caught
                // one JsonString stays empty and that is what the caller receives.
                try
                {
                    webClient.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                    JsonString = webClient.UploadString(path, "POST", JsonObject);
                }
                catch (WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = (HttpWebResponse)webException.Response;
                        var statusCode = (int)response.StatusCode;
                        var statusDescription = response.StatusDescription;
                    }
                }
            }
            return JsonString;
        }

        /// <summary>
        /// Serializes a User that holds only the given credentials and posts it to HTTPServer +
        /// "/api/token"; the server's JSON reply is deserialized into the User that is returned.
        /// </summary>
        public static User AuthenticateUserPost(string username, string password)
        {
            User user = new User();
            user.Username = username;
            user.Password = password;

            string JsonString = string.Empty;
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    webClient.UseDefaultCredentials = false;
                    // Headers.Add with a single "name:value" string splits at the colon, so these
                    // two lines set Content-Type and Accept to JSON.
                    webClient.Headers.Add("Content-Type:application/json");
                    webClient.Headers.Add("Accept:application/json");

                    JsonString = webClient.UploadString(SessionSettings.SchoolSettings.HTTPServer + "/api/token", "POST", JsonConvert.SerializeObject(user));
                }
                catch (WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.ProtocolError)
                    {
                        var response = (HttpWebResponse)webException.Response;
                        var statusCode = (int)response.StatusCode;
                        var statusDescription = response.StatusDescription;
                    }
                }
            }

            // An empty body, from a caught WebException or an empty reply, returns the local user
            // with the submitted username and password, so a failure does not show up as null.
            if (JsonString == string.Empty)
            {
                return user;
            }

            return JsonConvert.DeserializeObject<User>(JsonString);
        }
    }
}
