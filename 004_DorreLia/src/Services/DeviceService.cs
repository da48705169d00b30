/*
 * Snapshots device facts when constructed: free disk space, macOS major and minor version, model,
 * manufacturer and device type. It also looks up the machine's IPv4 address on request.
 */
using System;
using System.Net;
using System.Net.Sockets;
using AppKit;
using Foundation;
using Xamarin.Essentials;

namespace DorreLia.Services
{
	public class DeviceService
	{
		public int MajorVersion { get; set; }

		public int MinVersion { get; set; }

		public UInt64 FreeSpace { get; set; }

		public string Manufacture { get; set; }
		public string Model { get; set; }

		public string DeviceType { get; set; }

		/// <summary>
		/// The values are read once here, so a long-lived instance does not see later changes such
		/// as disk usage.
		/// </summary>
		public DeviceService()
		{
			GetHardDriveFreeSpace();
			GetOSVersion();
			GetManufactorModel();
		}

		private void GetHardDriveFreeSpace()
		{
			// Measures free space on the file system that holds the user's Documents folder.
			var freeSpace = NSFileManager.DefaultManager.GetFileSystemAttributes(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)).FreeSize;
			FreeSpace = freeSpace;
		}

		private void GetOSVersion()
		{
			// The native version numbers are cast to int; only major and minor are kept, so 13.4.1
			// is stored as 13 and 4.
			MajorVersion = (int)NSProcessInfo.ProcessInfo.OperatingSystemVersion.Major;
			MinVersion = (int)NSProcessInfo.ProcessInfo.OperatingSystemVersion.Minor;
		}

		private void GetManufactorModel()
		{
			var model = DeviceInfo.Model;
			var manufacturer = DeviceInfo.Manufacturer;
			var name = DeviceInfo.Name;
			var versionString = DeviceInfo.VersionString;
			var platform = DeviceInfo.Platform;
			var idiom = DeviceInfo.Idiom;
			var deviceType = DeviceInfo.DeviceType;

			Model = model;
			Manufacture = manufacturer;
			DeviceType = deviceType.ToString();
		}

		/// <summary>
		/// Returns the first IPv4 address that DNS lists for the local host name, or an empty
		/// string if there is none.
		/// </summary>
		public string GetIPAddress()
		{
			string ip;
			// DNS errors are not caught here and reach the caller.
			var host = Dns.GetHostEntry(Dns.GetHostName());

			foreach (var i in host.AddressList)
			{
				if (i.AddressFamily == AddressFamily.InterNetwork)
				{
					ip = i.ToString();
					return ip;
				}
			}

			ErrorLogService.WriteErrorLog("Device Service", "IP Address", "No network adapters with an IPv4 address in the system!");
			return "";
		}
	}
}
