using DorreLia.Utilities;
using Microsoft.Win32;
using System.Linq;
using Xunit;

namespace DorreLia.Tests.Program
{
    public class RecoveryTests
    {
        [Fact]
        public void UnfinishedExamsInTheRegistryAreOfferedAndUnreadableOnesAreNot()
        {
            ProgramHarness.NewProgramFolder();
            // Setting properties on ExamInformation stores it in the registry. The delete below
            // throws if the key is missing, so the test relies on this.
            var open = new ExamInformation();
            open.CourseName = "Torts";
            open.isExamFinished = false;
            var unreadable = new ExamInformation();
            unreadable.isExamFinished = false;
            // Written with another key, so the program's own key cannot read this entry.
            new WindowsRegistry("another key").WriteStringRegistry(Registry.CurrentUser, @"Software\VeltaDor Data\Exams\" + unreadable.GetEBBExamID, "CourseName", "Contracts", true);

            var recovery = new Recovery();
            var offered = recovery.getListOfRecoverExams().Select(e => e.GetEBBExamID).ToList();

            // Removed before the asserts, so a failure leaves no entries behind.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\VeltaDor Data\Exams\" + open.GetEBBExamID);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\VeltaDor Data\Exams\" + unreadable.GetEBBExamID);
            Assert.True(recovery.isExamsToRecover);
            Assert.Contains(open.GetEBBExamID, offered);
            Assert.DoesNotContain(unreadable.GetEBBExamID, offered);
        }
    }
}
