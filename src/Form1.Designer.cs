namespace sTermSchedule
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            this.addTime = new System.Windows.Forms.DateTimePicker();
            this.addTextBox = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.itemsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.addDate = new System.Windows.Forms.DateTimePicker();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.hideButton = new System.Windows.Forms.Button();
            this.settingsButton = new System.Windows.Forms.Button();
            this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteAllExpiredToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllExpiredToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delayTimer = new System.Windows.Forms.Timer(this.components);
            this.forcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.timeFromNowLabel = new System.Windows.Forms.Label();
            this.currentTime = new System.Windows.Forms.LinkLabel();
            this.voicePlayerThread = new System.ComponentModel.BackgroundWorker();
            this.notifyMenu.SuspendLayout();
            this.itemMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // addTime
            // 
            this.addTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addTime.CustomFormat = "HH:mm";
            this.addTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.addTime.Location = new System.Drawing.Point(282, 501);
            this.addTime.Name = "addTime";
            this.addTime.ShowCheckBox = true;
            this.addTime.ShowUpDown = true;
            this.addTime.Size = new System.Drawing.Size(88, 20);
            this.addTime.TabIndex = 5;
            this.addTime.ValueChanged += new System.EventHandler(this.addTime_ValueChanged);
            this.addTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.addTime_ValueChanged); // Mono raises no ValueChanged when the check box is clicked
            // 
            // addTextBox
            // 
            this.addTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.addTextBox.Location = new System.Drawing.Point(12, 527);
            this.addTextBox.Name = "addTextBox";
            this.addTextBox.Size = new System.Drawing.Size(358, 20);
            this.addTextBox.TabIndex = 6;
            this.addTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addTextBox_KeyDown);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(387, 501);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(60, 46);
            this.addButton.TabIndex = 7;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // itemsListView
            // 
            this.itemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.itemsListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.itemsListView.FullRowSelect = true;
            this.itemsListView.GridLines = true;
            this.itemsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.itemsListView.Location = new System.Drawing.Point(0, 33);
            this.itemsListView.MultiSelect = false;
            this.itemsListView.Name = "itemsListView";
            this.itemsListView.Size = new System.Drawing.Size(447, 462);
            this.itemsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.itemsListView.TabIndex = 3;
            this.itemsListView.UseCompatibleStateImageBehavior = false;
            this.itemsListView.View = System.Windows.Forms.View.Details;
            this.itemsListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.itemsListView_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Time";
            this.columnHeader1.Width = 118;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Item";
            this.columnHeader2.Width = 234;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Time Till";
            this.columnHeader3.Width = 65;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 27000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // addDate
            // 
            this.addDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.addDate.Location = new System.Drawing.Point(12, 501);
            this.addDate.Name = "addDate";
            this.addDate.ShowCheckBox = true;
            this.addDate.Size = new System.Drawing.Size(136, 20);
            this.addDate.TabIndex = 4;
            this.addDate.ValueChanged += new System.EventHandler(this.addDate_ValueChanged);
            this.addDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.addDate_ValueChanged); // Mono raises no ValueChanged when the check box is clicked
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "ToDo";
            this.notifyIcon.BalloonTipTitle = "ToDo";
            this.notifyIcon.Text = "ToDo";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // hideButton
            // 
            this.hideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hideButton.Location = new System.Drawing.Point(362, 4);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new System.Drawing.Size(75, 23);
            this.hideButton.TabIndex = 2;
            this.hideButton.Text = "Hide";
            this.hideButton.UseVisualStyleBackColor = true;
            this.hideButton.Click += new System.EventHandler(this.hideButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsButton.Location = new System.Drawing.Point(272, 4);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(75, 23);
            this.settingsButton.TabIndex = 1;
            this.settingsButton.Text = "Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // notifyMenu
            // 
            this.notifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteAllExpiredToolStripMenuItem,
            this.showToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.notifyMenu.Name = "notifyMenu";
            this.notifyMenu.ShowImageMargin = false;
            this.notifyMenu.Size = new System.Drawing.Size(141, 70);
            // 
            // deleteAllExpiredToolStripMenuItem
            // 
            this.deleteAllExpiredToolStripMenuItem.Name = "deleteAllExpiredToolStripMenuItem";
            this.deleteAllExpiredToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.deleteAllExpiredToolStripMenuItem.Text = "Delete All Expired";
            this.deleteAllExpiredToolStripMenuItem.Click += new System.EventHandler(this.deleteAllExpiredToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // itemMenu
            // 
            this.itemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.deleteAllExpiredToolStripMenuItem1,
            this.toolStripSeparator1,
            this.deleteAllToolStripMenuItem});
            this.itemMenu.Name = "itemMenu";
            this.itemMenu.ShowImageMargin = false;
            this.itemMenu.Size = new System.Drawing.Size(141, 76);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // deleteAllExpiredToolStripMenuItem1
            // 
            this.deleteAllExpiredToolStripMenuItem1.Name = "deleteAllExpiredToolStripMenuItem1";
            this.deleteAllExpiredToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.deleteAllExpiredToolStripMenuItem1.Text = "Delete All Expired";
            this.deleteAllExpiredToolStripMenuItem1.Click += new System.EventHandler(this.deleteAllExpiredToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(137, 6);
            // 
            // deleteAllToolStripMenuItem
            // 
            this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            this.deleteAllToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.deleteAllToolStripMenuItem.Text = "Delete All";
            this.deleteAllToolStripMenuItem.Click += new System.EventHandler(this.deleteAllToolStripMenuItem_Click);
            // 
            // delayTimer
            // 
            this.delayTimer.Interval = 400;
            this.delayTimer.Tick += new System.EventHandler(this.delayTimer_Tick);
            // 
            // forcedUpdateTimer
            // 
            this.forcedUpdateTimer.Enabled = true;
            this.forcedUpdateTimer.Interval = 2000;
            this.forcedUpdateTimer.Tick += new System.EventHandler(this.forcedUpdateTimer_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Currently:";
            this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            // 
            // timeFromNowLabel
            // 
            this.timeFromNowLabel.AutoSize = true;
            this.timeFromNowLabel.Location = new System.Drawing.Point(195, 504);
            this.timeFromNowLabel.Name = "timeFromNowLabel";
            this.timeFromNowLabel.Size = new System.Drawing.Size(84, 13);
            this.timeFromNowLabel.TabIndex = 10;
            this.timeFromNowLabel.Text = "Time From Now:";
            this.timeFromNowLabel.Visible = false;
            // 
            // currentTime
            // 
            this.currentTime.AutoSize = true;
            this.currentTime.Location = new System.Drawing.Point(66, 9);
            this.currentTime.Name = "currentTime";
            this.currentTime.Size = new System.Drawing.Size(10, 13);
            this.currentTime.TabIndex = 0;
            this.currentTime.TabStop = true;
            this.currentTime.Text = " ";
            this.currentTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.currentTime_LinkClicked);
            // 
            // voicePlayerThread
            // 
            this.voicePlayerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.voicePlayerThread_DoWork);
            this.voicePlayerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.voicePlayerThread_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 559);
            this.Controls.Add(this.currentTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.itemsListView);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.addTextBox);
            this.Controls.Add(this.timeFromNowLabel);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.addTime);
            this.Controls.Add(this.addDate);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "ToDo";
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.VisibleChanged += new System.EventHandler(this.Form1_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.notifyMenu.ResumeLayout(false);
            this.itemMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker addTime;
        private System.Windows.Forms.TextBox addTextBox;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ListView itemsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DateTimePicker addDate;
        private System.Windows.Forms.Button hideButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.ContextMenuStrip notifyMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip itemMenu;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.Timer delayTimer;
        private System.Windows.Forms.ToolStripMenuItem deleteAllExpiredToolStripMenuItem;
        private System.Windows.Forms.Timer forcedUpdateTimer;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem deleteAllExpiredToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteAllToolStripMenuItem;
        private System.Windows.Forms.Label timeFromNowLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.LinkLabel currentTime;
        private System.ComponentModel.BackgroundWorker voicePlayerThread;
    }
}
