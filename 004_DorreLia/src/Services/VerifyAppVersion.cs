/*
 * Decides whether the app version meets a required minimum, which comes either from the caller or
 * from a version page.
 */
using System;
using DorreLia.Models;
using Xamarin.Essentials;

namespace DorreLia.Services
{
    public class VerifyAppVersion
    {
        /// <summary>
        /// Callers read this message after a false result.
        /// </summary>
        public string _message = "";
        private string _appVersion = "";

        public VerifyAppVersion(string appVerison)
        {
            _appVersion = appVerison;
        }


        /// <summary>
        /// Returns true when no minimum is set or when the app version is at least the required
        /// one.
        /// </summary>
        public bool IsVersionNewEnough(string requiredVersion, bool isApi)
        {
            if (string.IsNullOrEmpty(requiredVersion.Trim()))
            {
                return true;
            }

            if (!isApi)
            {
                HTMLReadingService HTMLParsing = new HTMLReadingService();

                // For non-API checks, the required version comes from the text between the first
                // "<Mac>" and the last "</Mac>" on the page.
                string recievedData = HTMLParsing.DownloadExams(SessionSettings.SchoolSettings.VersionControlURL, "", "");

                if (recievedData.Contains("<Mac>"))
				{
					int start = recievedData.IndexOf("<Mac>") + "<Mac>".Length;
					int end = recievedData.LastIndexOf("</Mac>");
					requiredVersion = recievedData.Substring(start, end - start).Trim();
				}
			}

            // Both strings must parse as Version values, such as "2.1.0", or the constructor
            // throws.
            Version required = new Version(requiredVersion);
            Version appVersion = new Version(_appVersion);

            //need to compare the website version to the clients version.
            if (required.CompareTo(appVersion) > 0)
            {
                // For example, required 2.1.0 against app 2.0.5 gives a positive CompareTo result,
                // so the update message is set.
                _message = "Your version of DorreLia is out of date.  An update is required.";
                return false;
            }

			return true;			
        }
    }
}
