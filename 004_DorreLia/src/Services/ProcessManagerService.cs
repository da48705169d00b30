/*
 * Terminates running applications whose names match a given list, logging each attempt and any
 * error.
 */
using AppKit;
using System;
using System.Collections.Generic;

namespace DorreLia.Services
{
	public static class ProcessManagerService
	{
		public static void TerminateUnsecureProcesses(List<string> killApps)
		{
			using (NSWorkspace ws = new NSWorkspace())
			{
				foreach (var app in ws.RunningApplications)
				{
					// The test is whether any list entry contains the app's localized name, so the
					// entry "Zoom Meeting" also matches an app named "Zoom".
					if (killApps.Exists(x => x.Contains(app.LocalizedName)))
					{
						try
						{
							// An exception from one app is logged, and the loop continues with the
							// remaining apps.
							app.Terminate();
							ErrorLogService.WriteErrorLog("Unsecure Process Running", "Terminate Process", app.LocalizedName);
						}
						catch (Exception ex)
						{
							ErrorLogService.WriteErrorLog("Unsecure Process Running", ("Error Terminating Process " + app.LocalizedName).ToString(), ex.Message);
						}
					}
				}
			}
		}
	}
}
