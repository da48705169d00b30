namespace DorreLia
{
    partial class ucExam
    {
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExam));
            this.lblQuit = new System.Windows.Forms.Label();
            this.btnExamReturn = new System.Windows.Forms.Button();
            this.btnCompleteExam = new System.Windows.Forms.Button();
            this.lblDisplaySave = new System.Windows.Forms.Label();
            this.lblManualUpload = new System.Windows.Forms.Label();
            this.lblMulitNotice = new System.Windows.Forms.Label();
            this.btnShutdownEBB = new System.Windows.Forms.Button();
            this.btnNetworkRetry = new System.Windows.Forms.Button();
            this.lblCurrentEvent = new System.Windows.Forms.Label();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.SectionTabStrip = new System.Windows.Forms.TabControl();
            this.ExamFrame = new System.Windows.Forms.Panel();
            this.ImageManager = new AxXtremeCommandBars.AxImageManager();
            this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
            this.MultipleChoicePanel = new System.Windows.Forms.Panel();
            this.PanelToolbar = new System.Windows.Forms.Panel();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.ExamBoxPanel = new System.Windows.Forms.Panel();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.Page = new System.Windows.Forms.ToolStripStatusLabel();
            this.Word = new System.Windows.Forms.ToolStripStatusLabel();
            this.Character = new System.Windows.Forms.ToolStripStatusLabel();
            this.NumLock = new System.Windows.Forms.ToolStripStatusLabel();
            this.Insert = new System.Windows.Forms.ToolStripStatusLabel();
            this.Battery = new System.Windows.Forms.ToolStripStatusLabel();
            this.Timer = new System.Windows.Forms.ToolStripStatusLabel();
            this.timTimeTaken = new System.Windows.Forms.Timer(this.components);
            this.progressBarTimer = new System.Windows.Forms.Timer(this.components);
            this.btnSaveTakeHome = new System.Windows.Forms.Button();
            this.QuestionDockingPane = new AxXtremeDockingPane.AxDockingPane();
            this.btnSaveExternal = new System.Windows.Forms.Button();
            this.saveTakeHomeExam = new System.Windows.Forms.SaveFileDialog();
            this.CompileRichTextBox = new System.Windows.Forms.RichTextBox();
            this.lblManualUploadTitle = new System.Windows.Forms.Label();
            this.usbPanel = new System.Windows.Forms.Panel();
            this.usbLabel = new System.Windows.Forms.Label();
            this.usbNextButton = new System.Windows.Forms.Button();
            this.usbSkipButton = new System.Windows.Forms.Button();
            this.usbTimer = new System.Windows.Forms.Timer(this.components);
            this.closeLink = new System.Windows.Forms.LinkLabel();
            this.ucSelectExamType1 = new DorreLia.UserControls.ucSelectExamType();
            this.lblExamType = new System.Windows.Forms.Label();
            this.ExamFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();
            this.PanelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            this.StatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionDockingPane)).BeginInit();
            this.usbPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblQuit
            // 
            this.lblQuit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblQuit.AutoSize = true;
            this.lblQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuit.Location = new System.Drawing.Point(3, 92);
            this.lblQuit.Name = "lblQuit";
            this.lblQuit.Size = new System.Drawing.Size(57, 20);
            this.lblQuit.TabIndex = 0;
            this.lblQuit.Text = "Label1";
            this.lblQuit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblQuit.Visible = false;
            // 
            // btnExamReturn
            // 
            this.btnExamReturn.Location = new System.Drawing.Point(361, 355);
            this.btnExamReturn.Name = "btnExamReturn";
            this.btnExamReturn.Size = new System.Drawing.Size(171, 63);
            this.btnExamReturn.TabIndex = 1;
            this.btnExamReturn.Text = "Return To Exam";
            this.btnExamReturn.UseVisualStyleBackColor = true;
            this.btnExamReturn.Visible = false;
            this.btnExamReturn.Click += new System.EventHandler(this.btnExamReturn_Click);
            // 
            // btnCompleteExam
            // 
            this.btnCompleteExam.Location = new System.Drawing.Point(715, 355);
            this.btnCompleteExam.Name = "btnCompleteExam";
            this.btnCompleteExam.Size = new System.Drawing.Size(171, 63);
            this.btnCompleteExam.TabIndex = 2;
            this.btnCompleteExam.Text = "Complete Exam";
            this.btnCompleteExam.UseVisualStyleBackColor = true;
            this.btnCompleteExam.Visible = false;
            this.btnCompleteExam.Click += new System.EventHandler(this.btnCompleteExam_Click);
            // 
            // lblDisplaySave
            // 
            this.lblDisplaySave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDisplaySave.AutoSize = true;
            this.lblDisplaySave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplaySave.Location = new System.Drawing.Point(3, 65);
            this.lblDisplaySave.Name = "lblDisplaySave";
            this.lblDisplaySave.Size = new System.Drawing.Size(57, 20);
            this.lblDisplaySave.TabIndex = 3;
            this.lblDisplaySave.Text = "Label1";
            this.lblDisplaySave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDisplaySave.Visible = false;
            this.lblDisplaySave.TextChanged += new System.EventHandler(this.lblDisplaySave_TextChanged);
            // 
            // lblManualUpload
            // 
            this.lblManualUpload.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblManualUpload.AutoSize = true;
            this.lblManualUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManualUpload.Location = new System.Drawing.Point(3, 35);
            this.lblManualUpload.Name = "lblManualUpload";
            this.lblManualUpload.Size = new System.Drawing.Size(57, 20);
            this.lblManualUpload.TabIndex = 4;
            this.lblManualUpload.Text = "Label1";
            this.lblManualUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblManualUpload.Visible = false;
            this.lblManualUpload.TextChanged += new System.EventHandler(this.lblManualUpload_TextChanged);
            // 
            // lblMulitNotice
            // 
            this.lblMulitNotice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMulitNotice.AutoSize = true;
            this.lblMulitNotice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMulitNotice.Location = new System.Drawing.Point(3, 12);
            this.lblMulitNotice.Name = "lblMulitNotice";
            this.lblMulitNotice.Size = new System.Drawing.Size(57, 20);
            this.lblMulitNotice.TabIndex = 5;
            this.lblMulitNotice.Text = "Label1";
            this.lblMulitNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMulitNotice.Visible = false;
            this.lblMulitNotice.TextChanged += new System.EventHandler(this.lblMulitNotice_TextChanged);
            // 
            // btnShutdownEBB
            // 
            this.btnShutdownEBB.Location = new System.Drawing.Point(184, 355);
            this.btnShutdownEBB.Name = "btnShutdownEBB";
            this.btnShutdownEBB.Size = new System.Drawing.Size(171, 63);
            this.btnShutdownEBB.TabIndex = 6;
            this.btnShutdownEBB.Text = "Exit DorreLia";
            this.btnShutdownEBB.UseVisualStyleBackColor = true;
            this.btnShutdownEBB.Visible = false;
            this.btnShutdownEBB.Click += new System.EventHandler(this.btnShutDown_Click);
            // 
            // btnNetworkRetry
            // 
            this.btnNetworkRetry.Location = new System.Drawing.Point(7, 355);
            this.btnNetworkRetry.Name = "btnNetworkRetry";
            this.btnNetworkRetry.Size = new System.Drawing.Size(171, 63);
            this.btnNetworkRetry.TabIndex = 7;
            this.btnNetworkRetry.Text = "Try Network Save Again";
            this.btnNetworkRetry.UseVisualStyleBackColor = true;
            this.btnNetworkRetry.Visible = false;
            this.btnNetworkRetry.Click += new System.EventHandler(this.btnNetworkRetry_Click);
            // 
            // lblCurrentEvent
            // 
            this.lblCurrentEvent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCurrentEvent.AutoSize = true;
            this.lblCurrentEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentEvent.Location = new System.Drawing.Point(4, 109);
            this.lblCurrentEvent.Name = "lblCurrentEvent";
            this.lblCurrentEvent.Size = new System.Drawing.Size(57, 20);
            this.lblCurrentEvent.TabIndex = 8;
            this.lblCurrentEvent.Text = "Label1";
            this.lblCurrentEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCurrentEvent.Visible = false;
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar1.Location = new System.Drawing.Point(6, 459);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(100, 23);
            this.ProgressBar1.TabIndex = 9;
            this.ProgressBar1.Visible = false;
            // 
            // SectionTabStrip
            // 
            this.SectionTabStrip.Location = new System.Drawing.Point(125, 109);
            this.SectionTabStrip.Name = "SectionTabStrip";
            this.SectionTabStrip.SelectedIndex = 0;
            this.SectionTabStrip.Size = new System.Drawing.Size(96, 125);
            this.SectionTabStrip.TabIndex = 1;
            this.SectionTabStrip.TabStop = false;
            this.SectionTabStrip.SelectedIndexChanged += new System.EventHandler(this.SectionTabStrip_SelectedIndexChanged);
            // 
            // ExamFrame
            // 
            this.ExamFrame.BackColor = System.Drawing.Color.Transparent;
            this.ExamFrame.Controls.Add(this.ImageManager);
            this.ExamFrame.Controls.Add(this.DockingPaneManager);
            this.ExamFrame.Controls.Add(this.MultipleChoicePanel);
            this.ExamFrame.Controls.Add(this.PanelToolbar);
            this.ExamFrame.Controls.Add(this.ExamBoxPanel);
            this.ExamFrame.Location = new System.Drawing.Point(227, 35);
            this.ExamFrame.Name = "ExamFrame";
            this.ExamFrame.Size = new System.Drawing.Size(397, 289);
            this.ExamFrame.TabIndex = 0;
            // 
            // ImageManager
            // 
            this.ImageManager.Enabled = true;
            this.ImageManager.Location = new System.Drawing.Point(268, 24);
            this.ImageManager.Name = "ImageManager";
            this.ImageManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ImageManager.OcxState")));
            this.ImageManager.Size = new System.Drawing.Size(24, 24);
            this.ImageManager.TabIndex = 20;
            // 
            // DockingPaneManager
            // 
            this.DockingPaneManager.Enabled = true;
            this.DockingPaneManager.Location = new System.Drawing.Point(200, 62);
            this.DockingPaneManager.Name = "DockingPaneManager";
            this.DockingPaneManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DockingPaneManager.OcxState")));
            this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
            this.DockingPaneManager.TabIndex = 19;
            this.DockingPaneManager.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DockingPaneManager_AttachPaneEvent);
            this.DockingPaneManager.Action += new AxXtremeDockingPane._DDockingPaneEvents_ActionEventHandler(this.DockingPaneManager_Action);
            this.DockingPaneManager.Resize += new System.EventHandler(this.DockingPaneManager_ResizeEvent);
            // 
            // MultipleChoicePanel
            // 
            this.MultipleChoicePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MultipleChoicePanel.AutoScroll = true;
            this.MultipleChoicePanel.BackColor = System.Drawing.Color.Transparent;
            this.MultipleChoicePanel.Location = new System.Drawing.Point(27, 94);
            this.MultipleChoicePanel.Name = "MultipleChoicePanel";
            this.MultipleChoicePanel.Size = new System.Drawing.Size(114, 137);
            this.MultipleChoicePanel.TabIndex = 11;
            this.MultipleChoicePanel.Visible = false;
            // 
            // PanelToolbar
            // 
            this.PanelToolbar.BackColor = System.Drawing.Color.Transparent;
            this.PanelToolbar.Controls.Add(this.CommandBars);
            this.PanelToolbar.Location = new System.Drawing.Point(18, 14);
            this.PanelToolbar.Name = "PanelToolbar";
            this.PanelToolbar.Size = new System.Drawing.Size(224, 42);
            this.PanelToolbar.TabIndex = 17;
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(9, 5);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 11;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            this.CommandBars.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CommandBars_UpdateEvent);
            this.CommandBars.ResizeEvent += new System.EventHandler(this.CommandBars_ResizeEvent);
            // 
            // ExamBoxPanel
            // 
            this.ExamBoxPanel.BackColor = System.Drawing.Color.Transparent;
            this.ExamBoxPanel.Location = new System.Drawing.Point(160, 106);
            this.ExamBoxPanel.Name = "ExamBoxPanel";
            this.ExamBoxPanel.Size = new System.Drawing.Size(225, 142);
            this.ExamBoxPanel.TabIndex = 16;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.StatusStrip.AutoSize = false;
            this.StatusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.StatusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.StatusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status,
            this.Page,
            this.Word,
            this.Character,
            this.NumLock,
            this.Insert,
            this.Battery,
            this.Timer});
            this.StatusStrip.Location = new System.Drawing.Point(6, 498);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(478, 22);
            this.StatusStrip.TabIndex = 10;
            this.StatusStrip.Text = "Status";
            // 
            // Status
            // 
            this.Status.AutoSize = false;
            this.Status.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(97, 17);
            this.Status.Spring = true;
            this.Status.Text = "Status";
            this.Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Page
            // 
            this.Page.Name = "Page";
            this.Page.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Page.Size = new System.Drawing.Size(83, 17);
            this.Page.Text = "Page";
            // 
            // Word
            // 
            this.Word.Name = "Word";
            this.Word.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Word.Size = new System.Drawing.Size(91, 17);
            this.Word.Text = "Words";
            // 
            // Character
            // 
            this.Character.Name = "Character";
            this.Character.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Character.Size = new System.Drawing.Size(108, 17);
            this.Character.Text = "Character";
            // 
            // NumLock
            // 
            this.NumLock.Name = "NumLock";
            this.NumLock.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.NumLock.Size = new System.Drawing.Size(84, 17);
            this.NumLock.Text = "Num";
            // 
            // Insert
            // 
            this.Insert.Name = "Insert";
            this.Insert.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Insert.Size = new System.Drawing.Size(86, 15);
            this.Insert.Text = "Insert";
            // 
            // Battery
            // 
            this.Battery.Name = "Battery";
            this.Battery.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Battery.Size = new System.Drawing.Size(94, 15);
            this.Battery.Text = "Battery";
            // 
            // Timer
            // 
            this.Timer.Name = "Timer";
            this.Timer.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.Timer.Size = new System.Drawing.Size(90, 15);
            this.Timer.Text = "Timer:";
            // 
            // timTimeTaken
            // 
            this.timTimeTaken.Interval = 1000;
            this.timTimeTaken.Tick += new System.EventHandler(this.timTimeTaken_Tick);
            // 
            // progressBarTimer
            // 
            this.progressBarTimer.Tick += new System.EventHandler(this.progressBarTimer_Tick);
            // 
            // btnSaveTakeHome
            // 
            this.btnSaveTakeHome.Location = new System.Drawing.Point(538, 355);
            this.btnSaveTakeHome.Name = "btnSaveTakeHome";
            this.btnSaveTakeHome.Size = new System.Drawing.Size(171, 63);
            this.btnSaveTakeHome.TabIndex = 11;
            this.btnSaveTakeHome.Text = "Save And Exit  Do Not Submit - Ability To Reenter Exam";
            this.btnSaveTakeHome.UseVisualStyleBackColor = true;
            this.btnSaveTakeHome.Visible = false;
            this.btnSaveTakeHome.Click += new System.EventHandler(this.btnSaveTakeHome_Click);
            // 
            // QuestionDockingPane
            // 
            this.QuestionDockingPane.Enabled = true;
            this.QuestionDockingPane.Location = new System.Drawing.Point(125, 253);
            this.QuestionDockingPane.Margin = new System.Windows.Forms.Padding(4);
            this.QuestionDockingPane.Name = "QuestionDockingPane";
            this.QuestionDockingPane.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("QuestionDockingPane.OcxState")));
            this.QuestionDockingPane.Size = new System.Drawing.Size(24, 24);
            this.QuestionDockingPane.TabIndex = 12;
            this.QuestionDockingPane.Visible = false;
            // 
            // btnSaveExternal
            // 
            this.btnSaveExternal.Location = new System.Drawing.Point(28, 283);
            this.btnSaveExternal.Name = "btnSaveExternal";
            this.btnSaveExternal.Size = new System.Drawing.Size(171, 63);
            this.btnSaveExternal.TabIndex = 13;
            this.btnSaveExternal.Text = "Save To External Device";
            this.btnSaveExternal.UseVisualStyleBackColor = true;
            this.btnSaveExternal.Visible = false;
            this.btnSaveExternal.Click += new System.EventHandler(this.btnSaveExternal_Click);
            // 
            // saveTakeHomeExam
            // 
            this.saveTakeHomeExam.FileOk += new System.ComponentModel.CancelEventHandler(this.saveTakeHomeExam_FileOk);
            // 
            // CompileRichTextBox
            // 
            this.CompileRichTextBox.Location = new System.Drawing.Point(671, 170);
            this.CompileRichTextBox.Name = "CompileRichTextBox";
            this.CompileRichTextBox.Size = new System.Drawing.Size(100, 96);
            this.CompileRichTextBox.TabIndex = 14;
            this.CompileRichTextBox.Text = "";
            this.CompileRichTextBox.Visible = false;
            // 
            // lblManualUploadTitle
            // 
            this.lblManualUploadTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblManualUploadTitle.AutoSize = true;
            this.lblManualUploadTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblManualUploadTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManualUploadTitle.ForeColor = System.Drawing.Color.White;
            this.lblManualUploadTitle.Location = new System.Drawing.Point(1, 141);
            this.lblManualUploadTitle.Name = "lblManualUploadTitle";
            this.lblManualUploadTitle.Size = new System.Drawing.Size(307, 25);
            this.lblManualUploadTitle.TabIndex = 15;
            this.lblManualUploadTitle.Text = "MANUAL UPLOAD REQUIRED";
            this.lblManualUploadTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblManualUploadTitle.Visible = false;
            // 
            // usbPanel
            // 
            this.usbPanel.Controls.Add(this.usbLabel);
            this.usbPanel.Controls.Add(this.usbNextButton);
            this.usbPanel.Controls.Add(this.usbSkipButton);
            this.usbPanel.Location = new System.Drawing.Point(695, 70);
            this.usbPanel.Name = "usbPanel";
            this.usbPanel.Size = new System.Drawing.Size(282, 237);
            this.usbPanel.TabIndex = 16;
            this.usbPanel.Visible = false;
            // 
            // usbLabel
            // 
            this.usbLabel.AutoSize = true;
            this.usbLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.usbLabel.Location = new System.Drawing.Point(134, 7);
            this.usbLabel.Name = "usbLabel";
            this.usbLabel.Size = new System.Drawing.Size(297, 24);
            this.usbLabel.TabIndex = 2;
            this.usbLabel.Text = "Insert your USB Drive or click Skip.";
            // 
            // usbNextButton
            // 
            this.usbNextButton.Enabled = false;
            this.usbNextButton.Location = new System.Drawing.Point(17, 158);
            this.usbNextButton.Name = "usbNextButton";
            this.usbNextButton.Size = new System.Drawing.Size(171, 63);
            this.usbNextButton.TabIndex = 1;
            this.usbNextButton.Text = "Next";
            this.usbNextButton.UseVisualStyleBackColor = true;
            this.usbNextButton.Click += new System.EventHandler(this.usbNextButton_Click);
            // 
            // usbSkipButton
            // 
            this.usbSkipButton.Location = new System.Drawing.Point(82, 89);
            this.usbSkipButton.Name = "usbSkipButton";
            this.usbSkipButton.Size = new System.Drawing.Size(171, 63);
            this.usbSkipButton.TabIndex = 0;
            this.usbSkipButton.Text = "Skip";
            this.usbSkipButton.UseVisualStyleBackColor = true;
            this.usbSkipButton.Click += new System.EventHandler(this.usbSkipButton_Click);
            // 
            // usbTimer
            // 
            this.usbTimer.Interval = 1000;
            this.usbTimer.Tick += new System.EventHandler(this.usbTimer_Tick);
            // 
            // closeLink
            // 
            this.closeLink.ActiveLinkColor = System.Drawing.Color.Black;
            this.closeLink.AutoSize = true;
            this.closeLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.closeLink.LinkColor = System.Drawing.Color.Black;
            this.closeLink.Location = new System.Drawing.Point(10, 10);
            this.closeLink.Name = "closeLink";
            this.closeLink.Size = new System.Drawing.Size(338, 25);
            this.closeLink.TabIndex = 17;
            this.closeLink.TabStop = true;
            this.closeLink.Text = "Click to close DorreLia";
            this.closeLink.Visible = false;
            this.closeLink.VisitedLinkColor = System.Drawing.Color.Black;
            this.closeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.closeLink_LinkClicked);
            // 
            // ucSelectExamType1
            // 
            this.ucSelectExamType1.Location = new System.Drawing.Point(140, 141);
            this.ucSelectExamType1.Name = "ucSelectExamType1";
            this.ucSelectExamType1.Size = new System.Drawing.Size(8, 8);
            this.ucSelectExamType1.TabIndex = 19;
            // 
            // lblExamType
            // 
            this.lblExamType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblExamType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExamType.ForeColor = System.Drawing.Color.Green;
            this.lblExamType.Location = new System.Drawing.Point(11, 141);
            this.lblExamType.Name = "lblExamType";
            this.lblExamType.Size = new System.Drawing.Size(57, 20);
            this.lblExamType.TabIndex = 20;
            this.lblExamType.Text = "UNBLOCKED";
            this.lblExamType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblExamType.Visible = false;
            // 
            // ucExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblExamType);
            this.Controls.Add(this.ucSelectExamType1);
            this.Controls.Add(this.closeLink);
            this.Controls.Add(this.usbPanel);
            this.Controls.Add(this.lblManualUploadTitle);
            this.Controls.Add(this.lblDisplaySave);
            this.Controls.Add(this.CompileRichTextBox);
            this.Controls.Add(this.btnSaveExternal);
            this.Controls.Add(this.btnSaveTakeHome);
            this.Controls.Add(this.ExamFrame);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.lblCurrentEvent);
            this.Controls.Add(this.btnNetworkRetry);
            this.Controls.Add(this.btnShutdownEBB);
            this.Controls.Add(this.lblMulitNotice);
            this.Controls.Add(this.lblManualUpload);
            this.Controls.Add(this.btnCompleteExam);
            this.Controls.Add(this.btnExamReturn);
            this.Controls.Add(this.lblQuit);
            this.Controls.Add(this.SectionTabStrip);
            this.Name = "ucExam";
            this.Size = new System.Drawing.Size(980, 520);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ucExam_KeyUp);
            this.Resize += new System.EventHandler(this.ucExam_Resize);
            this.ExamFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();
            this.PanelToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionDockingPane)).EndInit();
            this.usbPanel.ResumeLayout(false);
            this.usbPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblQuit;
        private System.Windows.Forms.Button btnExamReturn;
        private System.Windows.Forms.Button btnCompleteExam;
        private System.Windows.Forms.Label lblDisplaySave;
        private System.Windows.Forms.Label lblManualUpload;
        private System.Windows.Forms.Label lblMulitNotice;
        private System.Windows.Forms.Button btnShutdownEBB;
        private System.Windows.Forms.Button btnNetworkRetry;
        private System.Windows.Forms.Label lblCurrentEvent;
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.TabControl SectionTabStrip;
        private System.Windows.Forms.Panel ExamFrame;
        private System.Windows.Forms.Panel ExamBoxPanel;
        private System.Windows.Forms.Panel PanelToolbar;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel Status;
        private System.Windows.Forms.ToolStripStatusLabel Page;
        private System.Windows.Forms.ToolStripStatusLabel Word;
        private System.Windows.Forms.Panel MultipleChoicePanel;
        private System.Windows.Forms.Timer timTimeTaken;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
        private System.Windows.Forms.ToolStripStatusLabel Character;
        private System.Windows.Forms.ToolStripStatusLabel NumLock;
        private System.Windows.Forms.ToolStripStatusLabel Battery;
        private System.Windows.Forms.ToolStripStatusLabel Timer;
        private System.Windows.Forms.ToolStripStatusLabel Insert;
        private System.Windows.Forms.Timer progressBarTimer;
        private System.Windows.Forms.Button btnSaveTakeHome;
        private AxXtremeDockingPane.AxDockingPane QuestionDockingPane;
        private System.Windows.Forms.Button btnSaveExternal;
        private System.Windows.Forms.SaveFileDialog saveTakeHomeExam;
        private System.Windows.Forms.RichTextBox CompileRichTextBox;
        private System.Windows.Forms.Label lblManualUploadTitle;
        private System.Windows.Forms.Panel usbPanel;
        private System.Windows.Forms.Button usbNextButton;
        private System.Windows.Forms.Button usbSkipButton;
        private System.Windows.Forms.Timer usbTimer;
        private System.Windows.Forms.Label usbLabel;
        private System.Windows.Forms.LinkLabel closeLink;
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        private DorreLia.UserControls.ucSelectExamType ucSelectExamType1;
        private AxXtremeCommandBars.AxImageManager ImageManager;
        private System.Windows.Forms.Label lblExamType;
    }
}
