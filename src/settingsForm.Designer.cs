namespace sTermSchedule
{
    partial class settingsForm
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
            this.allowSecondsCheck = new System.Windows.Forms.CheckBox();
            this.showMainWindowCheck = new System.Windows.Forms.CheckBox();
            this.hideOnCloseCheck = new System.Windows.Forms.CheckBox();
            this.warnBeforeLabel = new System.Windows.Forms.Label();
            this.warnBeforeBox = new System.Windows.Forms.NumericUpDown();
            this.deleteAfterLabel = new System.Windows.Forms.Label();
            this.deleteAfterBox = new System.Windows.Forms.NumericUpDown();
            this.soundOnWarnLabel = new System.Windows.Forms.Label();
            this.soundOnWarnBox = new System.Windows.Forms.TextBox();
            this.soundOnDueLabel = new System.Windows.Forms.Label();
            this.soundOnDueBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.warnBeforeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteAfterBox)).BeginInit();
            this.SuspendLayout();
            // 
            // allowSecondsCheck
            // 
            this.allowSecondsCheck.AutoSize = true;
            this.allowSecondsCheck.Location = new System.Drawing.Point(12, 12);
            this.allowSecondsCheck.Name = "allowSecondsCheck";
            this.allowSecondsCheck.Size = new System.Drawing.Size(96, 17);
            this.allowSecondsCheck.TabIndex = 0;
            this.allowSecondsCheck.Text = "Allow seconds";
            this.allowSecondsCheck.UseVisualStyleBackColor = true;
            // 
            // showMainWindowCheck
            // 
            this.showMainWindowCheck.AutoSize = true;
            this.showMainWindowCheck.Checked = true;
            this.showMainWindowCheck.Location = new System.Drawing.Point(12, 35);
            this.showMainWindowCheck.Name = "showMainWindowCheck";
            this.showMainWindowCheck.Size = new System.Drawing.Size(220, 17);
            this.showMainWindowCheck.TabIndex = 1;
            this.showMainWindowCheck.Text = "Show the window when an entry is due";
            this.showMainWindowCheck.UseVisualStyleBackColor = true;
            // 
            // hideOnCloseCheck
            // 
            this.hideOnCloseCheck.AutoSize = true;
            this.hideOnCloseCheck.Checked = true;
            this.hideOnCloseCheck.Location = new System.Drawing.Point(12, 58);
            this.hideOnCloseCheck.Name = "hideOnCloseCheck";
            this.hideOnCloseCheck.Size = new System.Drawing.Size(150, 17);
            this.hideOnCloseCheck.TabIndex = 2;
            this.hideOnCloseCheck.Text = "Hide to the tray on close";
            this.hideOnCloseCheck.UseVisualStyleBackColor = true;
            // 
            // warnBeforeLabel
            // 
            this.warnBeforeLabel.AutoSize = true;
            this.warnBeforeLabel.Location = new System.Drawing.Point(9, 86);
            this.warnBeforeLabel.Name = "warnBeforeLabel";
            this.warnBeforeLabel.Size = new System.Drawing.Size(120, 13);
            this.warnBeforeLabel.TabIndex = 3;
            this.warnBeforeLabel.Text = "Warn before (minutes):";
            // 
            // warnBeforeBox
            // 
            this.warnBeforeBox.Location = new System.Drawing.Point(160, 84);
            this.warnBeforeBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.warnBeforeBox.Name = "warnBeforeBox";
            this.warnBeforeBox.Size = new System.Drawing.Size(72, 20);
            this.warnBeforeBox.TabIndex = 4;
            this.warnBeforeBox.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // deleteAfterLabel
            // 
            this.deleteAfterLabel.AutoSize = true;
            this.deleteAfterLabel.Location = new System.Drawing.Point(9, 112);
            this.deleteAfterLabel.Name = "deleteAfterLabel";
            this.deleteAfterLabel.Size = new System.Drawing.Size(118, 13);
            this.deleteAfterLabel.TabIndex = 5;
            this.deleteAfterLabel.Text = "Delete after (minutes):";
            // 
            // deleteAfterBox
            // 
            this.deleteAfterBox.Location = new System.Drawing.Point(160, 110);
            this.deleteAfterBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.deleteAfterBox.Name = "deleteAfterBox";
            this.deleteAfterBox.Size = new System.Drawing.Size(72, 20);
            this.deleteAfterBox.TabIndex = 6;
            this.deleteAfterBox.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // soundOnWarnLabel
            // 
            this.soundOnWarnLabel.AutoSize = true;
            this.soundOnWarnLabel.Location = new System.Drawing.Point(9, 140);
            this.soundOnWarnLabel.Name = "soundOnWarnLabel";
            this.soundOnWarnLabel.Size = new System.Drawing.Size(210, 13);
            this.soundOnWarnLabel.TabIndex = 7;
            this.soundOnWarnLabel.Text = "Warn sound (.wav file, or \"vocalize\"):";
            // 
            // soundOnWarnBox
            // 
            this.soundOnWarnBox.Location = new System.Drawing.Point(12, 156);
            this.soundOnWarnBox.Name = "soundOnWarnBox";
            this.soundOnWarnBox.Size = new System.Drawing.Size(220, 20);
            this.soundOnWarnBox.TabIndex = 8;
            // 
            // soundOnDueLabel
            // 
            this.soundOnDueLabel.AutoSize = true;
            this.soundOnDueLabel.Location = new System.Drawing.Point(9, 184);
            this.soundOnDueLabel.Name = "soundOnDueLabel";
            this.soundOnDueLabel.Size = new System.Drawing.Size(205, 13);
            this.soundOnDueLabel.TabIndex = 9;
            this.soundOnDueLabel.Text = "Due sound (.wav file, or \"vocalize\"):";
            // 
            // soundOnDueBox
            // 
            this.soundOnDueBox.Location = new System.Drawing.Point(12, 200);
            this.soundOnDueBox.Name = "soundOnDueBox";
            this.soundOnDueBox.Size = new System.Drawing.Size(220, 20);
            this.soundOnDueBox.TabIndex = 10;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(157, 232);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // settingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 267);
            this.Controls.Add(this.allowSecondsCheck);
            this.Controls.Add(this.showMainWindowCheck);
            this.Controls.Add(this.hideOnCloseCheck);
            this.Controls.Add(this.warnBeforeLabel);
            this.Controls.Add(this.warnBeforeBox);
            this.Controls.Add(this.deleteAfterLabel);
            this.Controls.Add(this.deleteAfterBox);
            this.Controls.Add(this.soundOnWarnLabel);
            this.Controls.Add(this.soundOnWarnBox);
            this.Controls.Add(this.soundOnDueLabel);
            this.Controls.Add(this.soundOnDueBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.warnBeforeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteAfterBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.CheckBox allowSecondsCheck;
        public System.Windows.Forms.CheckBox showMainWindowCheck;
        private System.Windows.Forms.CheckBox hideOnCloseCheck;
        private System.Windows.Forms.Label warnBeforeLabel;
        private System.Windows.Forms.NumericUpDown warnBeforeBox;
        private System.Windows.Forms.Label deleteAfterLabel;
        private System.Windows.Forms.NumericUpDown deleteAfterBox;
        private System.Windows.Forms.Label soundOnWarnLabel;
        public System.Windows.Forms.TextBox soundOnWarnBox;
        private System.Windows.Forms.Label soundOnDueLabel;
        public System.Windows.Forms.TextBox soundOnDueBox;
        private System.Windows.Forms.Button okButton;
    }
}
