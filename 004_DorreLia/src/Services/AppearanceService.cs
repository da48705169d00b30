/*
 * Reports whether an AppKit appearance is a dark one, treating any error as light mode.
 */
using System;
using AppKit;
using DorreLia.Models;
using Foundation;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace DorreLia.Services
{
	public static class AppearanceService
	{
		public static bool IsAppearanceDarkMode(NSAppearance appearance)
		{
			try
			{				
				// This is a substring match, so any appearance name containing "Dark" counts as
				// dark.
				if (appearance.Name.Contains("Dark"))
				{
					return true;
				}
				else
					return false;
			}
			catch (Exception ex)
			{
				ErrorLogService.WriteErrorLog("Appearance", "", ex.Message);
				return false;

			}
		}
	}
}
