using System;
using System.Threading;
using System.Globalization;

//This class is to gather general information of student computer.  It will not be a complex class.
namespace DorreLia
{
	class ComputerSettings
	{
		/// <summary>
		/// This does not read the OS language. It sets the thread culture and always returns
		/// "en-US".
		/// </summary>
		public string OS_Language()
		{
            //This procedure forces the thread culture to English (US)
            //and returns the name of that culture

            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            return CultureInfo.CurrentCulture.Name;
		}
		//This procedure forces the interface culture to English (US) and returns its name
		public string OS_Culture()
		{
            // Sets the UI culture and so always returns "en-US".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
            string culture = CultureInfo.CurrentUICulture.Name;
            return culture;
		}
		//This returns 1 for 2000 or XP, 2 for Vista, 3 for Windows 7 and 0 for anything else

		public int OS_Version()
		{
            
			//The reason why the integer is returned is because it is easier to
			//keep track of the new versions of windows by just taking into account the
			//major version number.  Major version numbers are relesed for new versions of windows, but not
			//service packs.
			System.OperatingSystem osInfo  = System.Environment.OSVersion;
            int tempVersion = 0;


			// Only NT-based Windows is mapped. Major 6 with a minor above 1, and major 10, give 0.
			if (osInfo.Platform == PlatformID.Win32NT) {
                
                switch (System.Environment.OSVersion.Version.Major)
                {
                    case 5:
                        tempVersion = 1;
                        break;
                    case 6:
                        if (System.Environment.OSVersion.Version.Minor == 0)
                        {
                            tempVersion = 2;
                        }
                        else if (System.Environment.OSVersion.Version.Minor == 1)
                        {
                            tempVersion = 3;
                        }
                        break;


                }
			}

            return tempVersion;
		}
	}
}
