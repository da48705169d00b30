using DorreLia.Models;
using DorreLia.UserControls;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorreLia.Tests.Program
{
    /// <summary>
    /// The exam screen as BaseForm opens it after Start Exam, driven through its toolbar, its key
    /// bindings and its panes.
    /// </summary>
    public class ExamScreenTests
    {
        [Fact]
        public void TypingAndTheToolbarChangeTheAnswerAndTheKeyLogRecordsTheKeys()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.AddQuestion = true;
                RemoteExam exam = ExamHarness.Exam(2, 2);
                exam.ExamFile = "";
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, exam))
                {
                    RichTextBox answer = ExamHarness.Answer(form, 0);
                    ExamHarness.Keys(answer, "type \"Hello worldd\"");
                    ExamHarness.Keys(answer, "key BackSpace");
                    Assert.Equal("Hello world", answer.Text);
                    ExamHarness.Click(form, "Undo");
                    Assert.Equal("Hello worldd", answer.Text);
                    ExamHarness.Click(form, "Redo");
                    Assert.Equal("Hello world", answer.Text);

                    answer.Select(0, 5);
                    ExamHarness.Click(form, "Bold");
                    Assert.True(answer.SelectionFont.Bold);
                    Assert.True(ExamHarness.Button(form, "Bold").Checked);
                    answer.Select(6, 5);
                    ExamHarness.Pump(300);
                    Assert.False(ExamHarness.Button(form, "Bold").Checked);
                    ExamHarness.Keys(answer, "key ctrl+i");
                    Assert.True(answer.SelectionFont.Italic);
                    ExamHarness.Click(form, "Right");
                    Assert.Equal(HorizontalAlignment.Right, answer.SelectionAlignment);

                    answer.Select(answer.TextLength, 0);
                    foreach (string mark in new[] { "Bullet", "Section", "Paragraph" })
                        ExamHarness.Click(form, mark);
                    Assert.Equal("Hello world•§¶", answer.Text);
                    ExamHarness.Click(form, "Undo");
                    Assert.Equal("Hello world•§", answer.Text);
                    ExamHarness.Click(form, "Redo");
                    Assert.Equal("Hello world•§¶", answer.Text);

                    ExamHarness.Click(form, "New Page");
                    Assert.Contains("________<PAGE_BREAK>________", answer.Text);
                    ExamHarness.Click(form, "+");
                    Assert.Equal(1.125f, answer.ZoomFactor);

                    // Leaving question 1 saves its answer and key log.
                    var tabs = ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip");
                    tabs.SelectedIndex = 1;
                    ExamHarness.Pump(300);
                    string log = File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Exams"), "*--0-log.exm", SearchOption.AllDirectories).Single());
                    Assert.Contains("0,0,H,", log);
                    Assert.Contains("0,11,d,", log);
                    Assert.Contains("20,12,,d", log);
                    Assert.Contains("6,0,,", log);

                    // Adding a question saves the one left, and the new one takes the typing and the toolbar.
                    ExamHarness.Keys(ExamHarness.Answer(form, 1), "type \"Second\"");
                    ExamHarness.Click(form, "ADD QUESTION");
                    Assert.Equal(3, ExamHarness.EssayBoxes(form).Length);
                    Assert.Equal(new[] { "Question 1", "Question 2", "Question 3" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                    Assert.Equal(2, tabs.SelectedIndex);
                    Assert.Contains("0,0,S,", File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Exams"), "*--1-log.exm", SearchOption.AllDirectories).Single()));
                    Assert.Single(Directory.GetFiles(Path.Combine(folder, "Exams"), "*--1-current.exm", SearchOption.AllDirectories));
                    RichTextBox third = ExamHarness.Answer(form, 2);
                    ExamHarness.Keys(third, "type \"Third\"");
                    third.SelectAll();
                    ExamHarness.Click(form, "Bold");
                    Assert.Equal("Third", third.Text);
                    Assert.True(third.SelectionFont.Bold);
                }
            }
        }

        [Fact]
        public void CopyIsOfferedOnlyWhereTheSchoolAllowsItAndCutTextPastesOnce()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.AllowCopy = false;
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    Assert.Null(ExamHarness.Button(form, "Copy"));
                    RichTextBox answer = ExamHarness.Answer(form, 0);
                    ExamHarness.Keys(answer, "type \"Hello world\"");
                    answer.Select(0, 6);
                    ExamHarness.Click(form, "Cut");
                    Assert.Equal("world", answer.Text);

                    answer.Select(answer.TextLength, 0);
                    ExamHarness.Click(form, "Paste");
                    ExamHarness.Click(form, "Paste");
                    // (Mono's rich text box ends pasted rich text with a line break.)
                    Assert.Equal("worldHello ", answer.Text.TrimEnd('\n'));
                    Assert.False(ExamHarness.Button(form, "Paste").Enabled);

                    // Cut text holding a page break registers that one break again when pasted.
                    ExamHarness.Click(form, "New Page");
                    var pageBreaks = ProgramHarness.Field<MPageNumber>(ExamHarness.EssayBoxes(form)[0], "mManagePageBreaks");
                    int breaks = pageBreaks.PageBreakCount;
                    answer.SelectAll();
                    ExamHarness.Click(form, "Cut");
                    ExamHarness.Click(form, "Paste");
                    Assert.Contains("________<PAGE_BREAK>________", answer.Text);
                    Assert.Equal(breaks, pageBreaks.PageBreakCount);
                }
            }
        }

        [Fact]
        public void HideLeavesOnlyReturnToExamAndReturningShowsTheAnswersAgain()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    RichTextBox answer = ExamHarness.Answer(form, 0);
                    ExamHarness.Keys(answer, "type \"Shown\"");
                    ExamHarness.Click(form, "HIDE");
                    Assert.False(ProgramHarness.Field<Panel>(form.Exam, "ExamFrame").Visible);
                    Assert.True(ProgramHarness.Field<Button>(form.Exam, "btnExamReturn").Visible);
                    Assert.False(ProgramHarness.Field<Button>(form.Exam, "btnCompleteExam").Visible);
                    // Keys typed while the exam is hidden change no answer.
                    ExamHarness.Keys(form, "type \"Hidden\"");
                    Assert.Equal("Shown", answer.Text);

                    ProgramHarness.Click(form.Exam, "btnExamReturn_Click");
                    Assert.True(ProgramHarness.Field<Panel>(form.Exam, "ExamFrame").Visible);
                    Assert.False(ProgramHarness.Field<Button>(form.Exam, "btnExamReturn").Visible);
                }
            }
        }

        [Fact]
        public void SpellCheckMarksAMisspeltWordAndChangesItToTheChosenSuggestion()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    RichTextBox answer = ExamHarness.Answer(form, 0);
                    ExamHarness.Keys(answer, "type \"the wrold is round\"");
                    var info = ProgramHarness.Field<ucDockingPane>(form.Exam, "pucDockingPage");
                    Assert.Equal("4", info.lblShowWords.Text);

                    ExamHarness.Click(form, "&Spell Check");
                    var spellCheck = ProgramHarness.Field<ucSpellCheck>(form.Exam, "pucSpellCheck");
                    Assert.Equal("wrold", ProgramHarness.Field<TextBox>(spellCheck, "problemText").Text);
                    Assert.Equal("wrold", answer.SelectedText);
                    var suggestions = ProgramHarness.Field<ListBox>(spellCheck, "suggestionBox");
                    Assert.Contains("world", suggestions.Items.Cast<string>());

                    suggestions.SelectedItem = "world";
                    ProgramHarness.Click(spellCheck, "btnChangeWord_Click");
                    Assert.Equal("the world is round", answer.Text);
                    Assert.Equal("Spell Check Status: Completed", ProgramHarness.Field<Label>(spellCheck, "lblSpellCheckStatus").Text);
                }
            }
        }

        [Fact]
        public void TheLegendPaneShowsTheShortcutsAndFindFindsAWordOfTheAnswer()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.SchoolName = "University of Renteno Law School";
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    var panes = ProgramHarness.Field<AxXtremeDockingPane.AxDockingPane>(form.Exam, "DockingPaneManager");
                    panes.Controls.OfType<TabControl>().Single().SelectedTab = panes.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Single(t => t.Text == "Shortcut Key Legend");
                    ExamHarness.Pump(300);
                    var legend = ProgramHarness.Field<ucHelp>(form.Exam, "pucHelp");
                    Assert.True(legend.Visible);
                    Assert.Contains("Q = Finish Exam" + Environment.NewLine + "F = Find", ProgramHarness.Field<Label>(legend, "lblShortCut").Text);

                    RichTextBox answer = ExamHarness.Answer(form, 0);
                    ExamHarness.Keys(answer, "type \"one two three two\"");
                    ExamHarness.Keys(answer, "key ctrl+f");
                    var find = ProgramHarness.Field<ucFind>(form.Exam, "pucFind");
                    Assert.True(find.Visible);
                    ProgramHarness.Field<TextBox>(find, "findText").Text = "two";
                    ProgramHarness.Field<CheckBox>(find, "chkStartTop").Checked = true;
                    ProgramHarness.Click(find, "btnFind_Click");
                    Assert.Equal(4, answer.SelectionStart);
                    Assert.Equal("two", answer.SelectedText);
                    Assert.Equal("Status: Found", ProgramHarness.Field<Label>(find, "lblFindStatus").Text);
                }
            }
        }

        [Fact]
        public void ABlockedExamLocksTheComputerDownAndLeavingItUnlocksAndCloses()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                const string policies = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
                const string touchPad = @"SOFTWARE\Microsoft\Windows\CurrentVersion\PrecisionTouchPad";
                const string terminalServer = @"SYSTEM\CurrentControlSet\Control\Terminal Server";
                Registry.CurrentUser.CreateSubKey(touchPad).SetValue("ThreeFingerSlideEnabled", 1, RegistryValueKind.DWord);
                // The server declines an exam past its due date: the lockdown is undone.
                RemoteExam closed = ExamHarness.Exam(1, 1);
                closed.DueDate = DateTime.Now.AddMinutes(-1);
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, closed))
                {
                    Assert.Contains("Exam is currently unavailable.", dialogs.Messages);
                    Assert.Equal(0, Registry.CurrentUser.OpenSubKey(policies).GetValue("DisableTaskMgr"));
                    Assert.Equal(1, Registry.CurrentUser.OpenSubKey(touchPad).GetValue("ThreeFingerSlideEnabled"));
                    Assert.Equal(0, Registry.LocalMachine.OpenSubKey(terminalServer).GetValue("fDenyTSConnections"));
                }

                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(1, 1)))
                {
                    Assert.NotNull(form.Exam);
                    Assert.Equal(1, Registry.CurrentUser.OpenSubKey(policies).GetValue("DisableTaskMgr"));
                    Assert.Equal(0, Registry.CurrentUser.OpenSubKey(touchPad).GetValue("ThreeFingerSlideEnabled"));
                    Assert.Equal(1, Registry.LocalMachine.OpenSubKey(terminalServer).GetValue("fDenyTSConnections"));
                    Assert.Equal(0, Registry.LocalMachine.OpenSubKey(terminalServer).GetValue("AllowMultipleTSSessions"));

                    ExamHarness.Click(form, "FINISH EXAM");
                    ProgramHarness.Click(form.Exam, "btnCompleteExam_Click");
                    ProgramHarness.Click(form.Exam, "btnShutDown_Click");
                    Assert.Equal(0, Registry.CurrentUser.OpenSubKey(policies).GetValue("DisableTaskMgr"));
                    Assert.Equal(1, Registry.CurrentUser.OpenSubKey(touchPad).GetValue("ThreeFingerSlideEnabled"));
                    Assert.Equal(0, Registry.LocalMachine.OpenSubKey(terminalServer).GetValue("fDenyTSConnections"));
                    Assert.True(form.IsDisposed);
                }
            }
        }
    }
}
