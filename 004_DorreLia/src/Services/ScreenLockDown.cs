/*
 * Flags the session for lockdown when more displays are attached than were counted at the start.
 */
using DorreLia.Models;
using AppKit;

namespace DorreLia.Services
{
    public class ScreenLockDown
    {
        public ScreenLockDown()
        {

        }

        public void ScreenChange()
        {
			// Checks only for exam type 1 once the exam has started, and the flag is never cleared
			// here.
			if (SessionSettings.ExamStart && SessionSettings.ExamSettings != null && SessionSettings.ExamSettings.ExamTypeId == 1)
			{
                if (NSScreen.Screens.Length > SessionSettings.ScreenCount)
                    SessionSettings.LockDownScreen = true;
			}
        }
    }
}
