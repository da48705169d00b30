/*
 * Writes numbered, encrypted backup copies of exam data and records when the last successful save
 * happened.
 */
using System;
using Foundation;
using DorreLia.Logic;
using DorreLia.Models;

namespace DorreLia.Services
{
	public class AutoSaveService
	{
		public DateTime LastSave { get; set; }

		public AutoSaveService()
		{

		}

		public void SaveExam(NSData examData)
        {
			// For example, count 3, anonymous number " 1234 " and class 7 give "TS-3-1234--7--"
			// followed by a current-culture month-day-hour-minute-second stamp and ".enc".
			string fileName = "TS-" + SessionSettings.ExamSettings.AutoSaveCount + "-" + SessionSettings.ExamSettings.AnonymousNumber.Trim() + "--" + SessionSettings.ExamSettings.ClassId + "--" + DateTime.Now.ToString("MMM-d-h-mm-ss") + ".enc";

			try
			{
				ExamEncryptionService.EncryptBackupExam(examData.ToString(), fileName);

				// The counter and LastSave change only after encryption succeeds, so a failed save
				// reuses the same count next time.
				SessionSettings.ExamSettings.AutoSaveCount++;
				LastSave = DateTime.Now;
			}
			catch (Exception ex)
			{
				ErrorLogService.WriteErrorLog("Auto Save Service", "Save Backup", ex.Message);
			}
		}
	}
}
