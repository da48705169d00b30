/*
 * Pulls version values out of server text, where each value sits between a tag pair such as PC or
 * BUILD. Setting CurrentEBBPCVersion or MaxPCVersion parses the text and stores only the value.
 * Flags after a slash set the force-update field (/f) or read a custom language (/l) into
 * CustomLanguage. IsEBBVersionNewer then compares two dotted version strings.
 */
using Microsoft.Win32;
using System;

namespace DorreLia.Utilities
{
    class VersionControl
    {
        String ClASS_NAME = "Version Control";
        private String pCurrentEBBPCVersion;
        private String pMaxPCVersion;
        private Boolean pRequireCorrectVerion = false;
        private Boolean ForceUpdate = false;
        private String pCustomLanguage = "";

        public VersionControl()
        {
        }

        public String CurrentEBBPCVersion
        {
            get
            {
                return pCurrentEBBPCVersion;
            }
            set
            {
                pCurrentEBBPCVersion = getServerValue(value, "<PC>", "</PC>");
            }
        }

        public String MaxPCVersion
        {
            get
            {
                return pMaxPCVersion;
            }
            set
            {
                pMaxPCVersion = getServerValue(value, "<BUILD>", "</BUILD>");
            }
        }

        public String CustomLanguage
        {
            get
            {
                return pCustomLanguage;
            }
        }

        /// <summary>
        /// Uses System.Version, so "1.10" counts above "1.9" and equal versions count as newer.
        /// Both strings must parse; an empty value, which a missing tag produces, makes the Version
        /// constructor throw.
        /// </summary>
        public Boolean IsEBBVersionNewer(String requirePCVersion, String ebbVersion)
        {
            Version version1 = new Version(ebbVersion);
            Version version2 = new Version(requirePCVersion);

            if (version1 >= version2)
                return true;
            else
                return false;
        }

        private String getServerValue(String webfile, String start, String end)
        {
            String Value="";
            // A missing start tag yields "" in both branches. The flag only decides whether the
            // miss is also written to the error log.
            if (webfile.Contains(start))
            {
                String versionLine = GetVersionLine(webfile, start, end).Trim();
                // Trace for "<PC>2.1.0/f/lfr</PC>": versionLine is "2.1.0/f/lfr", the force flag
                // is set, the custom language becomes "fr" and the stored value is "2.1.0". Flag
                // checks ignore case.
                if (versionLine.ToLower().Contains("/f"))
                    ForceUpdate = true;
                if (versionLine.ToLower().Contains("/l"))
                    pCustomLanguage = getCustomLanguage(webfile);
                if (versionLine.ToLower().Contains("/"))
                {
                    Value = GetVersionText(versionLine).Trim();
                }
                else
                {
                    Value = versionLine;
                }
                return Value;
            }
            else
            {
                if (pRequireCorrectVerion)
                {
                    ErrorLog.RecordError(ClASS_NAME, "Get Server Version", "Unable to download version", false);
                    return "";
                }
                else
                {
                    return Value;
                }
            }
        }

        private String getCustomLanguage(String input)
        {
            try
            {
                // Searches the whole text, not just the tag line. It takes the first "/l" up to
                // the first closing PC tag, even when called for BUILD. If that tag is missing or
                // comes first, Substring throws and the result is "".
                int start = input.IndexOf("/l") + 2;
                int end = input.IndexOf("</PC>");

                return input.Substring(start, (end - start)).Replace("/f","");
            }
            catch
            {
                return "";
            }

        }

        public String GetVersionLine(String input, String start, String end)
        {
            // Uses the first occurrence of the start tag. The end tag must follow it; otherwise
            // IndexOf returns -1 and Substring throws. Callers only reach this after confirming
            // the start tag exists.
            int startPos = input.IndexOf(start) + start.Length;
            int endPos = input.IndexOf(end, startPos);
            return input.Substring(startPos, endPos - startPos);
        }

        public String GetVersionText(String input)
        {
            // Returns the text before the first slash. It throws if there is none, which is why
            // getServerValue checks for "/" before calling it.
            int linePos = input.IndexOf("/", 0);
            return input.Substring(0, linePos);
        }
    }
}
