/*
 * Wraps the school server's JSON API and its token endpoint with WebClient. Calls other than the
 * token request send the bearer token from SessionSettings.Token, so AuthenticateUserPost normally
 * runs first to obtain it. Each method reports failure through its return value, not by rethrowing
 * the caught exceptions.
 */
using System;
using System.Net;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public static class ApiService
    {
        /// <summary>
        /// Gets the api.
        /// </summary>
        /// <returns>The api.</returns>
        /// <param name="path"></param>
        public static string ApiGet(string path)
        {
            // The server address from the school settings is prefixed, so path is expected to be a
            // relative route beginning with a slash.
            string requestUri = SessionSettings.SchoolSettings.HTTPServer + path;

            WebClient wc = new WebClient();
            wc.Headers["User-Agent"] = "Mozilla/5.0 (Windows; U; MSIE 9.0; Windows NT 9.0; en-US)";
			wc.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
            wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";

            try
            {
                // Any failure, including a 401 or 404 status, returns null and is logged with the
                // same "Failed Authentication" text.
                return wc.DownloadString(requestUri);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("ApiConnection", "Failed Authentication", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Delete the api.
        /// </summary>
        /// <returns>The api.</returns>
        /// <param name="path"></param>
        public static string ApiDelete(string path)
        {
            string requestUri = SessionSettings.SchoolSettings.HTTPServer + path;

            WebClient wc = new WebClient();
            wc.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
            wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";

            try
            {
                // WebClient has no delete helper, so the verb is passed to UploadString with an
                // empty body.
                return wc.UploadString(requestUri, "DELETE", "");
            }
            catch (Exception ex)
            {
                // The caller sees null for any failure, the same as ApiGet.
                ErrorLogService.WriteErrorLog("ApiConnection", "Failed Authentication", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Posts the api post.
        /// </summary>
        /// <returns>The api post.</returns>
        /// <param name="path"></param>
        /// <param name="JsonObject"></param>
        public static string ApiPost(string path, string JsonObject)
        {
            string response = string.Empty;
            using (WebClient web = new WebClient())
            {
                try
                {
                    web.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + SessionSettings.Token);
                    web.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";

                    // Unlike ApiGet and ApiDelete, path is used as the full URI exactly as given,
                    // with no server prefix.
                    response = web.UploadString(path, "POST", JsonObject);

                }
                catch (WebException ex)
                {
                    // Only WebException is caught here, and the method returns the empty string
                    // set above; other exception types propagate to the caller.
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)ex.Response;

                        HttpStatusCode requestStatusCode = httpResponse.StatusCode;
                        string errorDesc = httpResponse.StatusDescription;
                    }

                }
            }
            return response;
        }

        /// <summary>
        /// Authenticates the user post.
        /// </summary>
        /// <returns>The user post.</returns>
        /// <param name="username">Username.</param>
        /// <param name="password">Password.</param>
        public static User AuthenticateUserPost(string username, string password)
        {
            // This object is both the request body and the value returned when the server gives no
            // usable answer.
            User user = new User();
            user.Username = username;
            user.Password = password;

            string response = string.Empty;
            using (WebClient web = new WebClient())
            {
                try
                {
                    web.UseDefaultCredentials = false;
                    web.Headers.Add("Content-Type:application/json");
                    web.Headers.Add("Accept:application/json");
                    // The token route is built from the server address, and the body is the
                    // serialized user with the username and password filled in.
                    response = web.UploadString(SessionSettings.SchoolSettings.HTTPServer + "/api/token", "POST", JsonConvert.SerializeObject(user));


                }
                catch (WebException ex)
                {
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        var httpResponse = (HttpWebResponse)ex.Response;

                        HttpStatusCode requestStatusCode = httpResponse.StatusCode;
                        string errorDesc = httpResponse.StatusDescription;
                    }

                }
            }

            // An empty response means the request failed or returned no body, so the caller gets
            // back the locally built user rather than a deserialized one.
            if (response == String.Empty)
            {
                return user;
            }
            return JsonConvert.DeserializeObject<User>(response);
        }
    }
}
