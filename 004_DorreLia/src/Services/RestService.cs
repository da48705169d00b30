/*
 * Wraps HttpClient for GET, POST or PUT, and DELETE against URLs that may contain a {0}
 * placeholder. Get uses a throwaway client and blocks on the result. The async methods share one
 * client created in the constructor. Failures are logged through ErrorLogService, and an empty
 * string or nothing at all is returned to the caller.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DorreLia.Service;

namespace DorreLia.Services
{
    public class RestService
    {
        /// <summary>
        /// One client shared by GetAsync, Push and Delete for the life of this instance.
        /// </summary>
        HttpClient _client;

        public RestService()
        {
            _client = new HttpClient();
        }

        /// <summary>
        /// Synchronous GET that returns the body on a success status and "" on any other status or
        /// a caught exception.
        /// </summary>
        public string Get(string url)
        {
            // Get all the data and return it
            Uri uri = new Uri(string.Format(url, string.Empty));
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // .Result blocks the calling thread until the response arrives.
                    HttpResponseMessage response = httpClient.GetAsync(uri).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string content = response.Content.ReadAsStringAsync().Result;
                        return content;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("RestService", "RefreshDataAsync", ex.Message);
                return "";

            }

            return "";


        }

        public async Task<string> GetAsync(string url)
        {
            // Get all the data and return it
            var returnItems = "";
            Uri uri = new Uri(string.Format(url, string.Empty));
            try
            {
                HttpResponseMessage response = await _client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    returnItems = await response.Content.ReadAsStringAsync();
                }

            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("RestService", "RefreshDataAsync", ex.Message);
                return "";

            }

            return returnItems;
        }

        /// <summary>
        /// Sends json with a UTF-8 application/json body. The response is not examined and errors
        /// are only logged, so the caller gets no result.
        /// </summary>
        public async Task Push(string url, string json, bool isNewItem = false)
        {

            Uri uri = new Uri(string.Format(url, string.Empty));

            try
            {
                var content = new StringContent(json, Encoding.UTF8, "application/json");


                HttpResponseMessage response = null;
                // With the default isNewItem false, the request is a PUT; only new items are
                // POSTed.
                if (isNewItem)
                {
                    response = await _client.PostAsync(uri, content);
                }
                else
                {
                    response = await _client.PutAsync(uri, content);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("RestServuce", "SaveRestItemAsync", ex.Message);
                //Who cares...Just log it and move on

            }
        }

        /// <summary>
        /// Puts id in place of {0}: url ".../items/{0}" with id "42" deletes ".../items/42". The
        /// response status is ignored.
        /// </summary>
        public async Task Delete(string url, string id)
        {
            // Delete it from the remote server
            var uri = new Uri(string.Format(url, id));
            try
            {
                var response = await _client.DeleteAsync(uri);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("RestServuce", "DeleteRestItemAsync", ex.Message);

            }
        }
    }
}
