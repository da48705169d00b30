namespace DorreLia.UserControls
{
    partial class ucMulti
    {
        private System.ComponentModel.IContainer components = null;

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
            this.LabelQuetionNumber = new System.Windows.Forms.Label();
            this.LabelE = new System.Windows.Forms.Label();
            this.LabelD = new System.Windows.Forms.Label();
            this.LabelC = new System.Windows.Forms.Label();
            this.LabelB = new System.Windows.Forms.Label();
            this.LabelA = new System.Windows.Forms.Label();
            this.RadioButtonE = new System.Windows.Forms.RadioButton();
            this.RadioButtonD = new System.Windows.Forms.RadioButton();
            this.RadioButtonC = new System.Windows.Forms.RadioButton();
            this.RadioButtonB = new System.Windows.Forms.RadioButton();
            this.RadioButtonA = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // MarkForReview
            // 
            this.MarkForReview.Location = new System.Drawing.Point(315, 0);
            this.MarkForReview.Name = "MarkForReview";
            this.MarkForReview.Size = new System.Drawing.Size(117, 29);
            this.MarkForReview.TabIndex = 11;
            this.MarkForReview.Text = "Mark For Review";
            this.MarkForReview.UseVisualStyleBackColor = true;
            this.MarkForReview.Click += new System.EventHandler(this.MarkForReview_CheckedChanged);
            // 
            // LabelQuetionNumber
            // 
            this.LabelQuetionNumber.Location = new System.Drawing.Point(3, 0);
            this.LabelQuetionNumber.Name = "LabelQuetionNumber";
            this.LabelQuetionNumber.Size = new System.Drawing.Size(25, 29);
            this.LabelQuetionNumber.TabIndex = 10;
            this.LabelQuetionNumber.Text = "1";
            this.LabelQuetionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelE
            // 
            this.LabelE.Location = new System.Drawing.Point(250, 0);
            this.LabelE.Name = "LabelE";
            this.LabelE.Size = new System.Drawing.Size(50, 29);
            this.LabelE.TabIndex = 9;
            this.LabelE.Text = "E";
            this.LabelE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelD
            // 
            this.LabelD.Location = new System.Drawing.Point(195, 0);
            this.LabelD.Name = "LabelD";
            this.LabelD.Size = new System.Drawing.Size(50, 29);
            this.LabelD.TabIndex = 8;
            this.LabelD.Text = "D";
            this.LabelD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelC
            // 
            this.LabelC.Location = new System.Drawing.Point(140, 0);
            this.LabelC.Name = "LabelC";
            this.LabelC.Size = new System.Drawing.Size(50, 29);
            this.LabelC.TabIndex = 7;
            this.LabelC.Text = "C";
            this.LabelC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelB
            // 
            this.LabelB.Location = new System.Drawing.Point(85, 0);
            this.LabelB.Name = "LabelB";
            this.LabelB.Size = new System.Drawing.Size(50, 29);
            this.LabelB.TabIndex = 6;
            this.LabelB.Text = "B";
            this.LabelB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelA
            // 
            this.LabelA.Location = new System.Drawing.Point(29, -1);
            this.LabelA.Name = "LabelA";
            this.LabelA.Size = new System.Drawing.Size(50, 29);
            this.LabelA.TabIndex = 5;
            this.LabelA.Text = "A";
            this.LabelA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RadioButtonE
            // 
            this.RadioButtonE.Location = new System.Drawing.Point(267, 1);
            this.RadioButtonE.Name = "RadioButtonE";
            this.RadioButtonE.Size = new System.Drawing.Size(37, 29);
            this.RadioButtonE.TabIndex = 4;
            this.RadioButtonE.TabStop = true;
            this.RadioButtonE.Text = "E";
            this.RadioButtonE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButtonE.UseVisualStyleBackColor = true;
            this.RadioButtonE.Click += new System.EventHandler(this.RadioButtonE_Click);
            // 
            // RadioButtonD
            // 
            this.RadioButtonD.Location = new System.Drawing.Point(212, 1);
            this.RadioButtonD.Name = "RadioButtonD";
            this.RadioButtonD.Size = new System.Drawing.Size(37, 29);
            this.RadioButtonD.TabIndex = 3;
            this.RadioButtonD.TabStop = true;
            this.RadioButtonD.Text = "D";
            this.RadioButtonD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButtonD.UseVisualStyleBackColor = true;
            this.RadioButtonD.Click += new System.EventHandler(this.RadioButtonD_Click);
            // 
            // RadioButtonC
            // 
            this.RadioButtonC.Location = new System.Drawing.Point(157, 1);
            this.RadioButtonC.Name = "RadioButtonC";
            this.RadioButtonC.Size = new System.Drawing.Size(37, 29);
            this.RadioButtonC.TabIndex = 2;
            this.RadioButtonC.TabStop = true;
            this.RadioButtonC.Text = "C";
            this.RadioButtonC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButtonC.UseVisualStyleBackColor = true;
            this.RadioButtonC.Click += new System.EventHandler(this.RadioButtonC_Click);
            // 
            // RadioButtonB
            // 
            this.RadioButtonB.Location = new System.Drawing.Point(102, 1);
            this.RadioButtonB.Name = "RadioButtonB";
            this.RadioButtonB.Size = new System.Drawing.Size(37, 29);
            this.RadioButtonB.TabIndex = 1;
            this.RadioButtonB.TabStop = true;
            this.RadioButtonB.Text = "B";
            this.RadioButtonB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButtonB.UseVisualStyleBackColor = true;
            this.RadioButtonB.Click += new System.EventHandler(this.RadioButtonB_Click);
            // 
            // RadioButtonA
            // 
            this.RadioButtonA.Location = new System.Drawing.Point(44, 0);
            this.RadioButtonA.Name = "RadioButtonA";
            this.RadioButtonA.Size = new System.Drawing.Size(37, 29);
            this.RadioButtonA.TabIndex = 0;
            this.RadioButtonA.TabStop = true;
            this.RadioButtonA.Text = "A";
            this.RadioButtonA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RadioButtonA.UseVisualStyleBackColor = true;
            this.RadioButtonA.Click += new System.EventHandler(this.RadioButtonA_Click);
            // 
            // ucMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.MarkForReview);
            this.Controls.Add(this.LabelQuetionNumber);
            this.Controls.Add(this.RadioButtonE);
            this.Controls.Add(this.RadioButtonD);
            this.Controls.Add(this.RadioButtonC);
            this.Controls.Add(this.RadioButtonB);
            this.Controls.Add(this.RadioButtonA);
            this.Controls.Add(this.LabelA);
            this.Controls.Add(this.LabelB);
            this.Controls.Add(this.LabelC);
            this.Controls.Add(this.LabelD);
            this.Controls.Add(this.LabelE);
            this.Name = "ucMulti";
            this.Size = new System.Drawing.Size(473, 29);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox MarkForReview;
        private System.Windows.Forms.Label LabelQuetionNumber;
        private System.Windows.Forms.Label LabelE;
        private System.Windows.Forms.Label LabelD;
        private System.Windows.Forms.Label LabelC;
        private System.Windows.Forms.Label LabelB;
        private System.Windows.Forms.Label LabelA;
        private System.Windows.Forms.RadioButton RadioButtonE;
        private System.Windows.Forms.RadioButton RadioButtonD;
        private System.Windows.Forms.RadioButton RadioButtonC;
        private System.Windows.Forms.RadioButton RadioButtonB;
        private System.Windows.Forms.RadioButton RadioButtonA;
    }
}
