/*
 * A Windows Forms spell-check panel that shows one misspelled word with suggestions and raises
 * events for the host to act on. The host pushes state in through the SpellCheckStatus,
 * FillProblemText and SuggestionsInBox setters. Button handlers turn user choices into IgnoreWord,
 * ChangeWord, AddToDictionary and similar events carrying the current text box contents. The
 * TextChanged handlers enable or disable the Ignore and Change buttons, so any text the setters
 * write also updates those buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorreLia.SpellCheck.Events;

namespace DorreLia.UserControls
{
    public class ucSpellCheck : UserControl
    {
        private Label lblSpellCheck;
        private Label problemLbl;
        private Button btnIgnore;
        private ListBox suggestionBox;
        private TextBox problemText;
        private Label lblSpellCheckStatus;
        private TextBox changeToText;
        private Button btnChangeAll;
        private Button btnExit;
        private Button btnIgnoreAll;
        private Button btnChange;
        private Button btnResume;
        /// <summary>
        /// Stays null unless something assigns it, and Dispose checks for null before disposing it.
        /// </summary>
        private IContainer components = null;

        public ucSpellCheck()
        {
            InitializeComponent();
        }
        #region "Property Events"
        public delegate void IgnoredWordHandler(object sender, IgnoreEventArgs e);
        public delegate void ChangeWordHandler(object sender, ChangeEventArgs e);
        public delegate void SpellCheckClosing(object sender, EventArgs e);
        public delegate void SpellCheckStart(object sender, StartSpellEventArgs e);
        public delegate void AddToDictionaryEvent(object sender, DorreLia.SpellCheck.Events.AddToDictionaryEvent e);

        public event IgnoredWordHandler IgnoreWord;
        /// <summary>
        /// Shares the handler type with IgnoreWord; the handlers pass false for the single ignore
        /// and true for ignore-all in the IgnoreEventArgs flag.
        /// </summary>
        public event IgnoredWordHandler IgnoreAllWords;
        public event ChangeWordHandler ChangeWord;
        public event ChangeWordHandler ChangeAllWords;
        public event AddToDictionaryEvent AddToDictionary;
        public event SpellCheckClosing CloseSpellCheck;
        public event SpellCheckStart StartSpellCheck;
        #endregion
        #region "Spell Check UI stuff"
        /// <summary>
        /// Codes 1 to 5 each set the status label and the Start/Stop pair; any other value changes
        /// nothing.
        /// </summary>
        public int SpellCheckStatus
        {
            set
            {
                switch (value)
                {
                    case 1://start   
                        lblSpellCheckStatus.Text = "Spell Check Status: Working";
                        enableStartButton(false);
                        break;
                    case 2://stopped       
                        lblSpellCheckStatus.Text = "Spell Check Status: Stopped";
                        enableStartButton(true);
                        break;
                    case 3://end
                        lblSpellCheckStatus.Text = "Spell Check Status: Completed";
                        clearSpellCheck();
                        enableStartButton(true);
                        break;
                    // Calling enableStartButton(false) leaves Start disabled and Stop enabled.
                    case 4://No Dictionary end process
                        lblSpellCheckStatus.Text = "ERROR NO DICTIONARY";
                        clearSpellCheck();
                        enableStartButton(false);
                        break;
                    case 5://Clear
                        clearSpellCheck();
                        lblSpellCheckStatus.Text = "Spell Check Status: Cleared";
                        enableStartButton(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Emptying both text boxes fires their TextChanged handlers, which disable the Ignore and
        /// Change buttons as well.
        /// </summary>
        private void clearSpellCheck()
        {
            problemText.Text = "";
            changeToText.Text = "";
            ClearSuggestionBox();
        }

        /// <summary>
        /// The suggestions are cleared before the event is raised, so the host can refill them from
        /// inside its handler for the next word.
        /// </summary>
        private void btnIgnoreWord_Click(object sender, EventArgs e)
        {
            ClearSuggestionBox();

            if (IgnoreWord != null)
            {
                IgnoreWord(sender, new IgnoreEventArgs(problemText.Text, false));
            }
        }

        private void btnAddToDict_Click(object sender, EventArgs e)
        {
            ClearSuggestionBox();

            if (AddToDictionary != null)
            {
                AddToDictionary(sender, new DorreLia.SpellCheck.Events.AddToDictionaryEvent(problemText.Text));
            }
        }

        /// <summary>
        /// The empty check skips the event when there is no replacement text.
        /// </summary>
        private void btnChangeWord_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(changeToText.Text))
            {
                ClearSuggestionBox();

                if (ChangeWord != null)
                {
                    ChangeWord(sender, new ChangeEventArgs(changeToText.Text, false));
                }
            }
        }

        private void btnChangeAllWords_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(changeToText.Text))
            {
                ClearSuggestionBox();

                if (ChangeAllWords != null)
                {
                    ChangeAllWords(sender, new ChangeEventArgs(changeToText.Text, false));
                }
            }
        }

        private void btnIgnoreAllWords_Click(object sender, EventArgs e)
        {
            ClearSuggestionBox();

            if (IgnoreAllWords != null)
            {
                IgnoreAllWords(sender, new IgnoreEventArgs(problemText.Text, true));
            }
        }

        /// <summary>
        /// The placeholder entry is skipped so it never becomes the replacement text.
        /// </summary>
        private void suggestionBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (suggestionBox.SelectedItem != null && suggestionBox.SelectedItem.ToString() != "No Spelling suggestions...")
                changeToText.Text = suggestionBox.SelectedItem.ToString();
        }

        private void ClearSuggestionBox()
        {
            suggestionBox.Items.Clear();
        }

        public string FillProblemText
        {
            set { problemText.Text = value; }
        }

        /// <summary>
        /// Must not be null, because value.Count is read first. Each suggestion longer than 25
        /// characters is cut to its first 25, so a 30-character word shows only its first 25.
        /// Setting SelectedIndex to 0 raises SelectedIndexChanged, which copies the first
        /// suggestion into changeToText and enables the Change buttons through TextChanged. For an
        /// empty list, index 0 selects the placeholder, which that handler ignores, so changeToText
        /// stays cleared.
        /// </summary>
        public List<string> SuggestionsInBox
        {
            set
            {
                suggestionBox.Items.Clear();
                if (value.Count != 0)
                {
                    for (int i = 0; i < value.Count; i++)
                    {
                        String tag = value[i];
                        if (tag.Length > 25)
                        {
                            tag = value[i].Substring(0, 25);
                        }
                        suggestionBox.Items.Add(tag);
                    }
                }
                else
                {
                    changeToText.Text = "";
                    suggestionBox.Items.Add("No Spelling suggestions...");
                }
                suggestionBox.SelectedIndex = 0;
            }
        }

        private void SpellCheckForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseSpellCheck(sender, e);
        }

        private void SpellCheckForm_VisibleChanged(object sender, EventArgs e)
        {
            // In high-contrast mode the panel and its input boxes switch to the system window
            // colours.
            if (SystemInformation.HighContrast)
            {
                this.BackColor = SystemColors.Window;
                this.ForeColor = SystemColors.WindowText;
                problemText.BackColor = SystemColors.Window;
                changeToText.BackColor = SystemColors.Window;
                suggestionBox.BackColor = SystemColors.Window;
                problemText.ForeColor = SystemColors.WindowText;
                changeToText.ForeColor = SystemColors.WindowText;
                suggestionBox.ForeColor = SystemColors.WindowText;
            }
            // Hiding the panel is treated like pressing Stop and raises CloseSpellCheck.
            if (!this.Visible) CloseSpellCheck(sender, e);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            CloseSpellCheck(sender, e);
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            if (StartSpellCheck != null)
            {
                StartSpellCheck(sender, new StartSpellEventArgs(0, false));
            }
        }

        private void enableIgnoreButtons(bool enableButtons)
        {
            btnIgnore.Enabled = enableButtons;
            btnIgnoreAll.Enabled = enableButtons;
        }
        private void enableChangeButtons(bool enableButtons)
        {
            btnChange.Enabled = enableButtons;
            btnChangeAll.Enabled = enableButtons;
        }
        /// <summary>
        /// Start and Stop are kept opposite: when one is enabled the other is disabled.
        /// </summary>
        private void enableStartButton(bool enableButtons)
        {
            btnResume.Enabled = enableButtons;
            btnExit.Enabled = !enableButtons;
        }

        private void changeToText_TextChanged(object sender, EventArgs e)
        {
            enableChangeButtons(changeToText.TextLength > 0);
        }

        /// <summary>
        /// problemText is created disabled, so only FillProblemText or clearSpellCheck change it,
        /// and through this handler they decide whether Ignore and Ignore All can be used.
        /// </summary>
        private void problemText_TextChanged(object sender, EventArgs e)
        {
            enableIgnoreButtons(problemText.TextLength > 0);
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them and wires their events inside a
        /// SuspendLayout/ResumeLayout pair, so layout runs once at the end. Every action button
        /// except Start begins disabled. The TextChanged handlers and the SpellCheckStatus setter
        /// enable them later.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSpellCheckStatus = new Label();
            this.problemLbl = new Label();
            this.btnIgnore = new Button();
            this.suggestionBox = new ListBox();
            this.problemText = new TextBox();
            this.lblSpellCheck = new Label();
            this.changeToText = new TextBox();
            this.btnChangeAll = new Button();
            this.btnExit = new Button();
            this.btnIgnoreAll = new Button();
            this.btnChange = new Button();
            this.btnResume = new Button();
            this.SuspendLayout();
            // 
            // lblSpellCheckStatus
            // 
            this.lblSpellCheckStatus.AutoSize = true;
            this.lblSpellCheckStatus.Location = new Point(3, 248);
            this.lblSpellCheckStatus.Name = "lblSpellCheck";
            this.lblSpellCheckStatus.Size = new Size(103, 13);
            this.lblSpellCheckStatus.TabIndex = 13;
            this.lblSpellCheckStatus.Text = "Spell Check Status: ";
            // 
            // problemLbl
            // 
            this.problemLbl.AutoSize = true;
            this.problemLbl.Location = new Point(3, 53);
            this.problemLbl.Name = "problemLbl";
            this.problemLbl.Size = new Size(99, 13);
            this.problemLbl.TabIndex = 12;
            this.problemLbl.Text = "Replacement Word";
            // 
            // btnIgnore
            // 
            this.btnIgnore.Enabled = false;
            this.btnIgnore.Location = new Point(79, 277);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new Size(67, 23);
            this.btnIgnore.TabIndex = 11;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new EventHandler(this.btnIgnoreWord_Click);
            // 
            // suggestionBox
            // 
            this.suggestionBox.FormattingEnabled = true;
            this.suggestionBox.Location = new Point(5, 100);
            this.suggestionBox.Name = "suggestionBox";
            this.suggestionBox.Size = new Size(143, 134);
            this.suggestionBox.TabIndex = 10;
            this.suggestionBox.SelectedIndexChanged += new EventHandler(this.suggestionBox_SelectedIndexChanged);
            // 
            // problemText
            // 
            this.problemText.Enabled = false;
            this.problemText.Location = new Point(3, 23);
            this.problemText.Name = "problemText";
            this.problemText.Size = new Size(143, 20);
            this.problemText.TabIndex = 7;
            this.problemText.TextChanged += new EventHandler(this.problemText_TextChanged);
            // 
            // lblSpellCheck
            // 
            this.lblSpellCheck.AutoSize = true;
            this.lblSpellCheck.Location = new Point(3, 6);
            this.lblSpellCheck.Name = "lblSpellCheckStatus";
            this.lblSpellCheck.Size = new Size(85, 13);
            this.lblSpellCheck.TabIndex = 9;
            this.lblSpellCheck.Text = "Misspelled Word";
            // 
            // changeToText
            // 
            this.changeToText.Location = new Point(5, 69);
            this.changeToText.Name = "changeToText";
            this.changeToText.Size = new Size(143, 20);
            this.changeToText.TabIndex = 8;
            this.changeToText.TextChanged += new EventHandler(this.changeToText_TextChanged);
            // 
            // btnChangeAll
            // 
            this.btnChangeAll.Enabled = false;
            this.btnChangeAll.Location = new Point(3, 306);
            this.btnChangeAll.Name = "btnChangeAll";
            this.btnChangeAll.Size = new Size(67, 35);
            this.btnChangeAll.TabIndex = 4;
            this.btnChangeAll.Text = "Change All";
            this.btnChangeAll.UseVisualStyleBackColor = true;
            this.btnChangeAll.Click += new EventHandler(this.btnChangeAllWords_Click);
            // 
            // btnExit
            // 
            this.btnExit.Enabled = false;
            this.btnExit.Location = new Point(79, 359);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(67, 23);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Stop";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnIgnoreAll
            // 
            this.btnIgnoreAll.Enabled = false;
            this.btnIgnoreAll.Location = new Point(79, 306);
            this.btnIgnoreAll.Name = "btnIgnoreAll";
            this.btnIgnoreAll.Size = new Size(67, 35);
            this.btnIgnoreAll.TabIndex = 1;
            this.btnIgnoreAll.Text = "Ignore All";
            this.btnIgnoreAll.UseVisualStyleBackColor = true;
            this.btnIgnoreAll.Click += new EventHandler(this.btnIgnoreAllWords_Click);
            // 
            // btnChange
            // 
            this.btnChange.Enabled = false;
            this.btnChange.Location = new Point(3, 277);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(67, 23);
            this.btnChange.TabIndex = 3;
            this.btnChange.Text = "Change";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new EventHandler(this.btnChangeWord_Click);
            // 
            // btnResume
            // 
            this.btnResume.Location = new Point(3, 359);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new Size(67, 23);
            this.btnResume.TabIndex = 2;
            this.btnResume.Text = "Start";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new EventHandler(this.btnResume_Click);
            // 
            // ucSpellCheck
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblSpellCheckStatus);
            this.Controls.Add(this.problemLbl);
            this.Controls.Add(this.problemText);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.suggestionBox);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnIgnoreAll);
            this.Controls.Add(this.lblSpellCheck);
            this.Controls.Add(this.changeToText);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnChangeAll);
            this.Name = "ucSpellCheck";
            this.Size = new Size(153, 405);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
