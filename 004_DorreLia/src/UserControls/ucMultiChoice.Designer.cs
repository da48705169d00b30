namespace DorreLia.UserControls
{
    partial class ucMultiChoice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MarkForReview = new System.Windows.Forms.CheckBox();
            this.LabelQuestionNumber = new System.Windows.Forms.Label();
            this.RadioButton5 = new System.Windows.Forms.RadioButton();
            this.RadioButton4 = new System.Windows.Forms.RadioButton();
            this.RadioButton3 = new System.Windows.Forms.RadioButton();
            this.RadioButton2 = new System.Windows.Forms.RadioButton();
            this.RadioButton1 = new System.Windows.Forms.RadioButton();
            this.LabelAnswer1 = new System.Windows.Forms.Label();
            this.LabelAnswer2 = new System.Windows.Forms.Label();
            this.LabelAnswer4 = new System.Windows.Forms.Label();
            this.LabelAnswer3 = new System.Windows.Forms.Label();
            this.LabelAnswer5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MarkForReview
            // 
            this.MarkForReview.Location = new System.Drawing.Point(62, 0);
            this.MarkForReview.Name = "MarkForReview";
            this.MarkForReview.Size = new System.Drawing.Size(117, 29);
            this.MarkForReview.TabIndex = 23;
            this.MarkForReview.Text = "Mark For Review";
            this.MarkForReview.UseVisualStyleBackColor = true;
            this.MarkForReview.Visible = false;
            // 
            // LabelQuestionNumber
            // 
            this.LabelQuestionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelQuestionNumber.Location = new System.Drawing.Point(-3, 7);
            this.LabelQuestionNumber.Name = "LabelQuestionNumber";
            this.LabelQuestionNumber.Size = new System.Drawing.Size(49, 13);
            this.LabelQuestionNumber.TabIndex = 22;
            this.LabelQuestionNumber.Text = "Question";
            this.LabelQuestionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RadioButton5
            // 
            this.RadioButton5.AutoSize = true;
            this.RadioButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.RadioButton5.Location = new System.Drawing.Point(3, 115);
            this.RadioButton5.Name = "RadioButton5";
            this.RadioButton5.Size = new System.Drawing.Size(35, 21);
            this.RadioButton5.TabIndex = 16;
            this.RadioButton5.TabStop = true;
            this.RadioButton5.Text = "E";
            this.RadioButton5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButton5.UseVisualStyleBackColor = true;
            this.RadioButton5.Visible = false;
            this.RadioButton5.Click += new System.EventHandler(this.RadioButton5_Click);
            this.RadioButton5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioKeyDown);
            // 
            // RadioButton4
            // 
            this.RadioButton4.AutoSize = true;
            this.RadioButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.RadioButton4.Location = new System.Drawing.Point(3, 92);
            this.RadioButton4.Name = "RadioButton4";
            this.RadioButton4.Size = new System.Drawing.Size(36, 21);
            this.RadioButton4.TabIndex = 15;
            this.RadioButton4.TabStop = true;
            this.RadioButton4.Text = "D";
            this.RadioButton4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButton4.UseVisualStyleBackColor = true;
            this.RadioButton4.Visible = false;
            this.RadioButton4.Click += new System.EventHandler(this.RadioButton4_Click);
            this.RadioButton4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioKeyDown);
            // 
            // RadioButton3
            // 
            this.RadioButton3.AutoSize = true;
            this.RadioButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.RadioButton3.Location = new System.Drawing.Point(3, 69);
            this.RadioButton3.Name = "RadioButton3";
            this.RadioButton3.Size = new System.Drawing.Size(35, 21);
            this.RadioButton3.TabIndex = 14;
            this.RadioButton3.TabStop = true;
            this.RadioButton3.Text = "C";
            this.RadioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButton3.UseVisualStyleBackColor = true;
            this.RadioButton3.Visible = false;
            this.RadioButton3.Click += new System.EventHandler(this.RadioButton3_Click);
            this.RadioButton3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioKeyDown);
            // 
            // RadioButton2
            // 
            this.RadioButton2.AutoSize = true;
            this.RadioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.RadioButton2.Location = new System.Drawing.Point(3, 46);
            this.RadioButton2.Name = "RadioButton2";
            this.RadioButton2.Size = new System.Drawing.Size(35, 21);
            this.RadioButton2.TabIndex = 13;
            this.RadioButton2.TabStop = true;
            this.RadioButton2.Text = "B";
            this.RadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButton2.UseVisualStyleBackColor = true;
            this.RadioButton2.Visible = false;
            this.RadioButton2.Click += new System.EventHandler(this.RadioButton2_Click);
            this.RadioButton2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioKeyDown);
            // 
            // RadioButton1
            // 
            this.RadioButton1.AutoSize = true;
            this.RadioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.RadioButton1.Location = new System.Drawing.Point(3, 23);
            this.RadioButton1.Name = "RadioButton1";
            this.RadioButton1.Size = new System.Drawing.Size(35, 21);
            this.RadioButton1.TabIndex = 12;
            this.RadioButton1.TabStop = true;
            this.RadioButton1.Text = "A";
            this.RadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButton1.UseVisualStyleBackColor = true;
            this.RadioButton1.Visible = false;
            this.RadioButton1.Click += new System.EventHandler(this.RadioButton1_Click);
            this.RadioButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioKeyDown);
            // 
            // LabelAnswer1
            // 
            this.LabelAnswer1.AutoSize = true;
            this.LabelAnswer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelAnswer1.Location = new System.Drawing.Point(45, 28);
            this.LabelAnswer1.Name = "LabelAnswer1";
            this.LabelAnswer1.Size = new System.Drawing.Size(46, 17);
            this.LabelAnswer1.TabIndex = 24;
            this.LabelAnswer1.Text = "label1";
            this.LabelAnswer1.Visible = false;
            // 
            // LabelAnswer2
            // 
            this.LabelAnswer2.AutoSize = true;
            this.LabelAnswer2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelAnswer2.Location = new System.Drawing.Point(44, 50);
            this.LabelAnswer2.Name = "LabelAnswer2";
            this.LabelAnswer2.Size = new System.Drawing.Size(46, 17);
            this.LabelAnswer2.TabIndex = 25;
            this.LabelAnswer2.Text = "label1";
            this.LabelAnswer2.Visible = false;
            // 
            // LabelAnswer4
            // 
            this.LabelAnswer4.AutoSize = true;
            this.LabelAnswer4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelAnswer4.Location = new System.Drawing.Point(47, 94);
            this.LabelAnswer4.Name = "LabelAnswer4";
            this.LabelAnswer4.Size = new System.Drawing.Size(46, 17);
            this.LabelAnswer4.TabIndex = 26;
            this.LabelAnswer4.Text = "label1";
            this.LabelAnswer4.Visible = false;
            // 
            // LabelAnswer3
            // 
            this.LabelAnswer3.AutoSize = true;
            this.LabelAnswer3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelAnswer3.Location = new System.Drawing.Point(45, 73);
            this.LabelAnswer3.Name = "LabelAnswer3";
            this.LabelAnswer3.Size = new System.Drawing.Size(46, 17);
            this.LabelAnswer3.TabIndex = 27;
            this.LabelAnswer3.Text = "label1";
            this.LabelAnswer3.Visible = false;
            // 
            // LabelAnswer5
            // 
            this.LabelAnswer5.AutoSize = true;
            this.LabelAnswer5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.LabelAnswer5.Location = new System.Drawing.Point(45, 119);
            this.LabelAnswer5.Name = "LabelAnswer5";
            this.LabelAnswer5.Size = new System.Drawing.Size(46, 17);
            this.LabelAnswer5.TabIndex = 28;
            this.LabelAnswer5.Text = "label1";
            this.LabelAnswer5.Visible = false;
            // 
            // ucMultiChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelAnswer5);
            this.Controls.Add(this.LabelAnswer3);
            this.Controls.Add(this.LabelAnswer4);
            this.Controls.Add(this.LabelAnswer2);
            this.Controls.Add(this.LabelAnswer1);
            this.Controls.Add(this.MarkForReview);
            this.Controls.Add(this.LabelQuestionNumber);
            this.Controls.Add(this.RadioButton5);
            this.Controls.Add(this.RadioButton4);
            this.Controls.Add(this.RadioButton3);
            this.Controls.Add(this.RadioButton2);
            this.Controls.Add(this.RadioButton1);
            this.Name = "ucMultiChoice";
            this.Size = new System.Drawing.Size(197, 178);
            this.Load += new System.EventHandler(this.ucMultiChoice_Load);
            this.SizeChanged += new System.EventHandler(this.ucMultiChoice_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ucMultiChoice_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox MarkForReview;
        private System.Windows.Forms.Label LabelQuestionNumber;
        private System.Windows.Forms.RadioButton RadioButton5;
        private System.Windows.Forms.RadioButton RadioButton4;
        private System.Windows.Forms.RadioButton RadioButton3;
        private System.Windows.Forms.RadioButton RadioButton2;
        private System.Windows.Forms.RadioButton RadioButton1;
        private System.Windows.Forms.Label LabelAnswer1;
        private System.Windows.Forms.Label LabelAnswer2;
        private System.Windows.Forms.Label LabelAnswer4;
        private System.Windows.Forms.Label LabelAnswer3;
        private System.Windows.Forms.Label LabelAnswer5;
    }
}
