/*
 * Compares the device's macOS major and minor version with a built-in minimum and with the
 * school's configured version limit. Creating an instance reads the device through DeviceService
 * and copies the version into DeviceSettings before either check runs. Failing checks log the
 * version and fill _message for the caller.
 */
using DorreLia.Models;
using DorreLia.Service;

namespace DorreLia.Services
{
    public class VerifyOSVersion
    {
        public string _message = "";

        /// <summary>
        /// The field initializer runs before the constructor body, so the device values are already
        /// filled when they are copied.
        /// </summary>
        public DeviceService device = new DeviceService();

        public VerifyOSVersion()
        {
            DeviceSettings.MajorVersion = device.MajorVersion;
            DeviceSettings.MinorVersion = device.MinVersion;
        }


        /// <summary>
        /// Returns true when the device's version is above the school's configured MacMajor.MacMin
        /// limit.
        /// </summary>
        public bool IsOSToNew()
        {
			// Any major version above 13, and 13.0 through 13.7, return false here before the
			// school limits are consulted.
			if (device.MajorVersion > 13 || (device.MajorVersion == 13 && device.MinVersion < 8))
			{
				return false;
			}

            // With MacMajor 12 and MacMin 6, version 12.6 or any 11.x returns false, while 12.7
            // falls through to the error branch.
            if ((device.MajorVersion == SessionSettings.SchoolSettings.MacMajor && device.MinVersion <= SessionSettings.SchoolSettings.MacMin) || device.MajorVersion < SessionSettings.SchoolSettings.MacMajor)
            {
                return false;
            }
            else
            {
                ErrorLogService.WriteErrorLog("Startup", "Valid OS", device.MajorVersion.ToString() + "." + device.MinVersion.ToString() + " is currently not supported at your school");
                _message = "Your school does not allow this OS version.  Please contact support.";
                return true;
            }
        }

        /// <summary>
        /// Requires 10.13 or later: 10.12 fails, while 10.13 and 11.0 pass.
        /// </summary>
        public bool IsOSNewEnough()
        {
            if ((device.MajorVersion > 9))
            {
                if (device.MajorVersion == 10 && device.MinVersion > 12 || device.MajorVersion > 10)
                {
                    return true;
                }
                else
                {
                    ErrorLogService.WriteErrorLog("Startup", "Valid OS", device.MajorVersion.ToString() + "." + device.MinVersion.ToString() + " is currently not supported at your school");
					_message = "DorreLia does not support the OS version.  MacOS 10.13 or higher is required.";
					return false;
                }
            }                     
            // This path covers major version 9 or lower, with the same log entry and message as
            // the 10.x failure.
            ErrorLogService.WriteErrorLog("Startup", "Valid OS", device.MajorVersion.ToString() + "." + device.MinVersion.ToString() + " is currently not supported at your school");
            _message = "DorreLia does not support the OS version.  MacOS 10.13 or higher is required.";
            return false;
        }
    }
}
