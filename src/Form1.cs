using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Speech.Synthesis;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using System.Net.Sockets;
using Microsoft.Win32;

namespace sTermSchedule
{
    public partial class Form1 : Form
    {
        public bool terminate;
        public bool firstHide;
        public settingsForm ourSettings;
        public Socket socListener;
        private Server socketInterface;
        public WSounds ourSounds;
        public List<String> voiceQueue;

        private Icon redIcon;
        private Icon yellowIcon;
        private Icon blueIcon;
        private Icon redYellowIcon;

        public Form1()
        {
            // The server is wired to this form before Start is called.
            socketInterface = new Server(11547, "server","");
            socketInterface.parentForm = this;
            InitializeComponent(); // Build the GUI
            terminate = false; // Don't exit the program (yet)
            firstHide = true; // Show "click here to exit" balloon on first hide
            ourSettings = new settingsForm(); // Create an instance of our settings window
            // LoadEmbeddedIcon returns null if the resource is not found.
            redIcon = LoadEmbeddedIcon("clock_red.ico"); // Load clock red icon
            yellowIcon = LoadEmbeddedIcon("clock_yellow.ico"); // Load clock yellow icon
            redYellowIcon= LoadEmbeddedIcon("clock_redYellow.ico"); // Load clock red/yellow icon
            blueIcon = LoadEmbeddedIcon("clock_blue.ico"); // Load clock blue icon
            socketInterface.Start();
            ourSounds = new WSounds();
            voiceQueue = new List<String>();
        }

        // Load routine
        private void Form1_Load(object sender, EventArgs e)
        {
            notifyIcon.ContextMenuStrip = notifyMenu; // Assign ContextMenuStrip for notifyIcon (not supported in designer - grr)
            changeIcons(blueIcon);
            loadEntries(); // Load entries from file
            ourSettings.loadSettings(); // Load settings from file
            applySettings(); //Apply loaded settings
            refreshItems(); // Refresh display and determine flash state
            // Checks for 3.5 or 3.0 only. The test matches any NDP subkey name containing the
            // text, e.g. "v3.5".
            if (!checkForDotNetVersion("3.5") && !checkForDotNetVersion("3.0"))
                MessageBox.Show("Did not find version 3.0 or higher of the .net framework.\nThe program may be unreliable with this version.\nUpdating the .net framework is recommended.");
        }

        public bool checkForDotNetVersion(String version)
        {
            // Subkeys under NDP are named like "v3.5" or "v4". They are matched by substring in
            // checkForDotNetVersion.
            RegistryKey installed_versions = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
            if (installed_versions == null)
                return false;
            string[] version_names = installed_versions.GetSubKeyNames();
            installed_versions.Close();
            foreach (string version_name in version_names)
                if (version_name.Contains(version))
                    return true;
            return false;
        }
        // Apply settings
        public void applySettings()
        {
            if (ourSettings.allowSecondsCheck.Checked)
                addTime.CustomFormat = "HH:mm:ss";
            else
                addTime.CustomFormat = "HH:mm";
        }

        // Add button routine
        private void addButton_Click(object sender, EventArgs e)
        {
            addItem();
        }

        public void addItem()
        {
            String timeString = "";
            if (addDate.Checked)
            {
                // The escaped slashes and colons stay literal under every culture, giving e.g.
                // "2024/05/01  14:30". DateTime.TryParse reads this back in refreshItems. Two
                // spaces separate date and time.
                timeString += addDate.Value.ToString("yyyy\\/MM\\/dd  ");
                if (addTime.Checked)
                {
                    timeString += addTime.Value.ToString("HH\\:mm");
                    if (ourSettings.allowSecondsCheck.Checked)
                        timeString += addTime.Value.ToString("\\:ss");
                }
            }
            else
                if (addTime.Checked)
                {
                    int seconds=0;
                    if (ourSettings.allowSecondsCheck.Checked)
                        seconds = addTime.Value.Second;
                    DateTime onTime = DateTime.Now.Add(new TimeSpan(addTime.Value.Hour, addTime.Value.Minute, seconds));
                    timeString += onTime.ToString("yyyy\\/MM\\/dd  ");
                    timeString += onTime.ToString("HH\\:mm");
                    if (ourSettings.allowSecondsCheck.Checked)
                        timeString += onTime.ToString("\\:ss");
                }
            addItem(addTextBox.Text,timeString);
            refreshItems();
            writeEntries();
        }

        public void addItem(String entry, String dateTime)
        {
            // An empty time string is stored as "Anytime". That text fails TryParse, so such
            // entries never expire, warn or set the wake timer.
            if (dateTime == "")
                dateTime = "Anytime";
            // The third column holds the countdown. It starts empty and is filled by refreshItems.
            String[] items = { dateTime, entry, "" };
            ListViewItem item = new ListViewItem(items);
            itemsListView.Items.Add(item);
        }

        public void writeEntries()
        {
            // Only time and text are saved, tab separated, one entry per line. The countdown
            // column is recomputed on load.
            String toWrite = "";
            for (int i = 0; i < itemsListView.Items.Count; i++)
                toWrite += itemsListView.Items[i].SubItems[0].Text + "\t" + itemsListView.Items[i].SubItems[1].Text + Environment.NewLine;
            System.IO.File.WriteAllText("entries.txt",toWrite);
        }
        public void loadEntries()
        {
            if (System.IO.File.Exists("entries.txt"))
            {
                // The list is cleared only when the file exists, so a missing file leaves the list
                // as it is.
                itemsListView.Items.Clear();
                try
                {
                    string[] lines = System.IO.File.ReadAllLines("entries.txt", Encoding.UTF8);
                    char[] splitChar = { '\t' };
                    foreach (String line in lines)
                    {
                        // The extra tab and space add a third field to each "time<TAB>text" line,
                        // so SubItems[2] exists for the countdown. Example: "Anytime\tBuy milk"
                        // splits into "Anytime", "Buy milk" and " ".
                        String editLine = line + "\t ";
                        ListViewItem item = new ListViewItem(editLine.Split(splitChar));
                        itemsListView.Items.Add(item);
                    }
                }
                catch (Exception ex) { }
            }
        }

        public void refreshItems()
        {
            currentTime.Text = DateTime.Now.ToString();
            String alerts = "";
            bool flashYellowFlag = false;
            bool flashRedFlag = false;
            if (itemsListView.Items.Count == 0)
                notifyIcon.Text = "ToDo";
            for (int i=0; i<itemsListView.Items.Count; i++)
            {
                DateTime timeCompare = new DateTime();
                if (DateTime.TryParse(itemsListView.Items[i].SubItems[0].Text, out timeCompare))
                {
                    TimeSpan difference = timeCompare - DateTime.Now;
                    if (difference.TotalMinutes < -1 * ourSettings.getDeleteAfter())
                        itemsListView.Items.RemoveAt(i--); // the next entry moves up to i
                    else
                    {
                        // TimeSpan.ToString gives "[-][d.]hh:mm:ss[.fffffff]". Cutting at the last
                        // dot drops the fraction, e.g. "01:02:03.4560000" becomes "01:02:03". With
                        // no fraction there is no dot, so the whole string is kept. The leading
                        // "d." of multi-day spans comes before the seconds, so the last dot still
                        // marks the fraction.
                        int dotIndex = difference.ToString().LastIndexOf(".");
                        if (dotIndex == -1)
                            dotIndex = difference.ToString().Length;
                        itemsListView.Items[i].SubItems[2].Text = difference.ToString().Substring(0, dotIndex);
                        // The colour acts as the "already announced" marker. An entry turns red
                        // once, and the alert, window restore and sound fire only on that
                        // transition, not on every refresh.
                        if (Math.Floor(difference.TotalSeconds) <= 0 && itemsListView.Items[i].ForeColor != System.Drawing.Color.Red)
                        {
                            itemsListView.Items[i].ForeColor = Color.Red;
                            alerts += "● " + getEventText(itemsListView.Items[i]) + ", NOW." + Environment.NewLine;
                            if (ourSettings.showMainWindowCheck.Checked)
                                restoreAndShow();
                            alertSound(ourSettings.soundOnDueBox.Text,"The following event is due: " + getEventText(itemsListView.Items[i]));
                        }
                        else
                            if (difference.TotalSeconds>0 && (Math.Floor(difference.TotalSeconds) <= ourSettings.getWarnBefore()*60) && itemsListView.Items[i].ForeColor != System.Drawing.Color.DarkOrange)
                            {
                                itemsListView.Items[i].ForeColor = Color.DarkOrange;
                                alerts += "● " + getEventText(itemsListView.Items[i]) + " in " + Math.Round(difference.TotalMinutes) + " minutes." + Environment.NewLine;
                                alertSound(ourSettings.soundOnWarnBox.Text, "The following event is due in " + Math.Round(difference.TotalMinutes) + " minutes: " + getEventText(itemsListView.Items[i]));
                            }
                        // The flags are gathered from colours after the updates above, so entries
                        // marked in earlier refreshes still drive the icon.
                        if (itemsListView.Items[i].ForeColor == System.Drawing.Color.Red)
                            flashRedFlag=true;
                        if (itemsListView.Items[i].ForeColor == System.Drawing.Color.DarkOrange)
                            flashYellowFlag = true;
                    }
                }
                // Only the first row (the list is sorted ascending) feeds the tray tooltip.
                if (i == 0 && itemsListView.Items.Count>0)
                { // set notify icon tool tip text
                    String notifyIconShortString = "ToDo: " + itemsListView.Items[i].SubItems[1].Text;
                    if (itemsListView.Items[i].SubItems[0].Text.Length > 0)
                        notifyIconShortString += " @ " + itemsListView.Items[i].SubItems[0].Text;
                    // NotifyIcon.Text accepts at most 63 characters in .NET Framework and throws
                    // if longer, so the string is cut to fit.
                    if (notifyIconShortString.Length > 63)
                        notifyIcon.Text = notifyIconShortString.Substring(0, 63);
                    else
                        notifyIcon.Text = notifyIconShortString;
                }
            }

            // Red plus orange shows the combined icon, red beats orange, and blue means nothing is
            // due or near.
            if (flashYellowFlag && flashRedFlag)
                changeIcons(redYellowIcon);
            else
                if (flashRedFlag)
                    changeIcons(redIcon);
                else if (flashYellowFlag)
                        changeIcons(yellowIcon);
                    else
                        changeIcons(blueIcon);
            if (alerts.Length > 0)
            {
                notifyIcon.BalloonTipText = alerts;
                notifyIcon.ShowBalloonTip(15000);
            }

            // Must run after the colours are updated, because it skips red entries when choosing
            // the next wake time.
            setNextWakeTime(); // Find next event for which we need to "wake up" (timer interval adjustment)
        }

        public String getEventText(ListViewItem item)
        {
            // Fallback label for the announcement text when the entry's text column is blank or
            // missing.
            String eventText = "unnamed event";
            try
            {
                if (item.SubItems[1].Text.Trim().Length > 0)
                    eventText = item.SubItems[1].Text.Trim();
            }
            catch (Exception ex) { }
            return eventText;
        }

        public void changeIcons(Icon setTo)
        {
            // Checked first so the icon is not reassigned on every refresh when nothing has
            // changed.
            if (notifyIcon.Icon != setTo)
                notifyIcon.Icon = setTo;
            if (Icon != setTo)
                Icon = setTo;
        }


        // Determine closest event and update timer appropriately
        public void setNextWakeTime()
        {
            DateTime timeCompare = new DateTime();
            // The starting interval of 2,000,000,000 ms (about 23 days) sits just under
            // int.MaxValue. It is what remains when no timed, non-red entry exists, so the timer
            // still fires eventually.
            int interval = 2000000000;
            for (int i = 0; i < itemsListView.Items.Count; i++)
            {
                // "Anytime" entries and entries already red never need a wake-up. Red ones are
                // skipped so an overdue entry does not pin the interval at the one-second floor.
                if     ( itemsListView.Items[i].SubItems[0].Text != "Anytime" && 
                         itemsListView.Items[i].ForeColor != Color.Red && 
                      DateTime.TryParse(itemsListView.Items[i].SubItems[0].Text, out timeCompare) )
                {
                    TimeSpan difference = timeCompare - DateTime.Now;
                    int millis=(int)Math.Round(difference.TotalMilliseconds);
                    // If the entry is further away than the warning window, wake at the start of
                    // that window instead, so the orange warning is raised on time. Example: due
                    // in 20 min with warnBefore 5 gives 1,200,000 - 300,000 = 900,000 ms.
                    if (Math.Round(millis/1000.0) > ourSettings.getWarnBefore()*60)
                        millis -= ourSettings.getWarnBefore() * 60 * 1000;
                    // One second is the floor, so entries that are due now or inside the window
                    // are rechecked roughly every second rather than with a zero or negative
                    // interval.
                    if (millis < 1000)
                        millis = 1000;
                    if (millis < interval)
                        interval = millis;
                }
            }
            
            // Stop and Start restart the countdown with the new interval, measured from now.
            timer1.Stop();
            timer1.Interval = interval;
            timer1.Start();
        }
    
        // Refresh items on timer
        private void timer1_Tick(object sender, EventArgs e)
        {
            refreshItems();
        }

        public void showInfo()
        {
            String alerts = "Expired and upcoming:" + Environment.NewLine;
            int displayLeft = 2;
            for (int i = 0; i < itemsListView.Items.Count && displayLeft>0; i++)
            {
                if (itemsListView.Items[i].SubItems[0].Text != "Anytime" && 
                    itemsListView.Items[i].ForeColor != System.Drawing.Color.Red &&
                    itemsListView.Items[i].ForeColor != System.Drawing.Color.DarkOrange)
                    displayLeft--;
                DateTime timeCompare = new DateTime();
                if (DateTime.TryParse(itemsListView.Items[i].SubItems[0].Text, out timeCompare))
                {
                    TimeSpan difference = timeCompare - DateTime.Now;
                    if (difference.TotalSeconds <= 0)
                        alerts += "● " + itemsListView.Items[i].SubItems[1].Text + ", NOW." + Environment.NewLine;
                    else
                    {
                        alerts += "● " + itemsListView.Items[i].SubItems[1].Text + " in " + Math.Round(difference.TotalMinutes) + " minutes." + Environment.NewLine;
                        if (Math.Round(difference.TotalMinutes) > 60)
                            alerts += "   (@ " + itemsListView.Items[i].SubItems[0].Text + ")" + Environment.NewLine;
                    }
                }
                else
                    alerts += "● " + itemsListView.Items[i].SubItems[1].Text + Environment.NewLine;
            }
            notifyIcon.BalloonTipText = alerts;
            notifyIcon.ShowBalloonTip(10000);
            notifyIcon.ShowBalloonTip(10000, "ToDo", alerts, ToolTipIcon.Info);

        }
        // Form reactivated, refresh regardless of timer
        private void Form1_Activated(object sender, EventArgs e)
        {
            refreshItems();
        }

        // Hide to tray button routine
        private void hideButton_Click(object sender, EventArgs e)
        {
            notifyIcon.Visible = true;
            Hide();
        }

        private void Form1_Deactivate(object sender, EventArgs e)
        {
        }
        public void restoreAndShow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Show();
        }

        // notifyIcon double click
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            restoreAndShow();
            delayTimer.Enabled = false;
            return;
        }

        // Exit from tray menu
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            terminate = true;
            Close();
        }

        // Show from tray menu
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restoreAndShow();
        }

        // Mouse down on items ListView
        private void itemsListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                try
                {
                    if (itemsListView.HitTest(e.Location).Item != null)
                    {
                        // The first menu item (Remove) is enabled only when the click lands on a
                        // row.
                        itemMenu.Items[0].Enabled = true;
                        itemsListView.HitTest(e.Location).Item.Selected = true; // Highlight the item we right-clicked on
                        itemMenu.Show(itemsListView, e.Location);
                    }
                    else
                    {
                        itemMenu.Items[0].Enabled = false;
                        itemMenu.Show(itemsListView, e.Location);
                    }
                }
                catch (Exception ex) { return; }

            if (e.Button == MouseButtons.Left)
                try
                {
                    // Left-clicking a row copies its text and time into the editors for re-adding.
                    // Rows whose time does not parse, such as "Anytime", clear both pickers.
                    if (itemsListView.HitTest(e.Location).Item != null)
                    {
                        addTextBox.Text = itemsListView.HitTest(e.Location).Item.SubItems[1].Text;
                        DateTime addDateTo=new DateTime();
                        if (DateTime.TryParse(itemsListView.HitTest(e.Location).Item.SubItems[0].Text, out addDateTo))
                        {
                            addDate.Checked = addTime.Checked = true;
                            addTime.Value = addDate.Value = addDateTo;
                        }
                        else
                            addTime.Checked = addDate.Checked = false;
                    }
                }
                catch (Exception ex) { }
        }

        // Remove from menu
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this holds at most one index.
            ListView.SelectedIndexCollection selectedItems = itemsListView.SelectedIndices;
            foreach(int i in selectedItems)
                itemsListView.Items.RemoveAt(i);
            refreshItems(); // Refresh items - might need to stop flashing if deleted item was flashing
        }

        // Visibility change routine - change forced update timer status
        private void Form1_VisibleChanged(object sender, EventArgs e)
        {
            // The 2-second forced refresh keeps the countdown column moving only while the window
            // can be seen. When hidden, timer1 alone wakes the program, at the times from
            // setNextWakeTime.
            if (Visible && WindowState!=FormWindowState.Minimized)
                forcedUpdateTimer.Start();
            else
                forcedUpdateTimer.Stop();
            // The pickers are reset to now on every show and hide, so a new entry starts from the
            // current time.
            addTime.Value = DateTime.Now; // Sync time selector to now
            addDate.Value = DateTime.Now; // Sync date selector to today
            refreshItems();
        }

        // Settings button routine
        private void settingsButton_Click(object sender, EventArgs e)
        {
            ourSettings.ShowDialog();
            applySettings();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            ourSettings.writeSettings();
            writeEntries();
            forcedUpdateTimer.Stop();
            // Settings and entries are saved before deciding, so they are written both when hiding
            // and when really closing. The terminate flag, set by the tray Exit item, bypasses
            // hiding, and so do non-user closes such as shutdown.
            if (ourSettings.getHideOnClose() && e.CloseReason==CloseReason.UserClosing && !terminate)
            {
                notifyIcon.Visible = true;
                if (firstHide)
                {
                    notifyIcon.ShowBalloonTip(10000, "Hidden", "Program hidden, right click here to terminate", ToolTipIcon.Info);
                    firstHide = false; // Show it only on first hide
                }
                // Cancelling the close keeps the process and timers alive in the tray.
                e.Cancel = true;
                Hide();
            }
            else
                notifyIcon.Visible = false;
        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // A single left click only arms the 400 ms delayTimer. A double click within that time
            // stops it in notifyIcon_MouseDoubleClick, so the info balloon does not appear along
            // with the window.
            if (e.Button == MouseButtons.Left && e.Clicks==1)
                delayTimer.Start();
        }

        private void delayTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the info balloon is shown once per click.
            delayTimer.Stop();
            showInfo();
        }

        private void addTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                addItem();
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else
                if (e.KeyCode == Keys.Return && (addTime.Focused || addDate.Focused))
                    addItem();
                else
                    if (e.KeyCode == Keys.Home)
                        setToCurrent();
        }

        public void deleteAllExpired()
        {
            // Refreshing first brings the red marks up to date, so entries that have only just
            // come due are removed as well.
            refreshItems();
            for (int i = 0; i < itemsListView.Items.Count; i++)
                if (itemsListView.Items[i].ForeColor == Color.Red) // color red means expired
                {
                    itemsListView.Items.RemoveAt(i);
                    i = 0;
                }
            for (int i = 0; i < itemsListView.Items.Count; i++)
                if (itemsListView.Items[i].ForeColor == Color.Red) // color red means expired
                {
                    itemsListView.Items.RemoveAt(i);
                    i = 0;
                }
            refreshItems();
            writeEntries();
        }


        private void deleteAllExpiredToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteAllExpired();
        }


        public static Stream GetResourceStream(string sFile)
        {
            try
            {
                // Get the resource from the assembly that called this function
                System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetCallingAssembly();
                return GetResourceStream(thisAssembly, sFile);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static System.IO.Stream GetResourceStream(System.Reflection.Assembly assembly, string sFile)
        {
            try
            {
                // The manifest resource name is the assembly's simple name, with spaces turned
                // into dots, plus the file name. Example: "My App, Version=..." gives
                // "My.App.clock_red.ico".
                string sAssemblyName = assembly.FullName.Substring(0, assembly.FullName.IndexOf(","));
                sAssemblyName = sAssemblyName.Replace(' ', '.');
                string sResourceName = string.Format("{0}.{1}", sAssemblyName, sFile);
                return assembly.GetManifestResourceStream(sResourceName);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public static Bitmap LoadEmbeddedBitmap(string sFile)
        {
            using (Stream stream = GetResourceStream(System.Reflection.Assembly.GetCallingAssembly(), sFile))
                if (stream != null)
                    return new Bitmap(stream);
            return null;
        }
        public static Icon LoadEmbeddedIcon(string sFile)
        {
            // The calling assembly is taken here, so the resource is looked up in the assembly
            // that calls LoadEmbeddedIcon. The icon is requested at 16x16 for the tray.
            using (Stream stream = GetResourceStream(System.Reflection.Assembly.GetCallingAssembly(), sFile))
                if (stream != null)
                    return new Icon(stream,new Size(16,16));
            return null;
        }

        private void forcedUpdateTimer_Tick(object sender, EventArgs e)
        {
            refreshItems();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            String[] parameters = Environment.GetCommandLineArgs();
            foreach (String s in parameters)
            {
                // A "starthidden" command-line argument hides the window at startup. The
                // first-hide balloon is suppressed because the user asked for this.
                if (s.ToLower().Contains("starthidden"))
                {
                    firstHide = false;
                    notifyIcon.Visible = true;
                    Hide();
                }
            }
        }

        private void deleteAllExpiredToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            deleteAllExpired();
        }

        private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            itemsListView.Items.Clear();
            refreshItems();
            writeEntries();
        }
        public void setToCurrent()
        {
            addDate.Checked = addTime.Checked = true;
            addTime.Value = addDate.Value = DateTime.Now;
            addTextBox.SelectAll();
            addTextBox.Focus();
        }
        private void addTime_ValueChanged(object sender, EventArgs e)
        {
            if (!addDate.Checked && addTime.Checked)
                timeFromNowLabel.Visible = true;
            else
                timeFromNowLabel.Visible = false;
        }

        private void addDate_ValueChanged(object sender, EventArgs e)
        {
            if (addDate.Checked && timeFromNowLabel.Visible)
            {
                timeFromNowLabel.Visible = false;
                // Switching back to an absolute date resets the time from an offset to the current
                // clock time.
                addTime.Value = DateTime.Now;
            }
            else
                if (!addDate.Checked && !timeFromNowLabel.Visible)
                {
                    timeFromNowLabel.Visible = true; // Show timeFromNowLabel when subsequent time is used for event
                    // Sets the picker to midnight so the "from now" offset starts at zero. Only
                    // the time part of this date is used.
                    addTime.Value = new DateTime(1970,1,1,0,0,0); // Set time to midnight
                }
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            setToCurrent();
        }

        private void currentTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            setToCurrent();
        }

        public void alertSound(String soundFile, String alertText)
        {
            if (soundFile.Trim().ToLower() == "vocalize")
                playText(alertText);
            else 
                ourSounds.Play(soundFile.Trim());
        }

        public void playText(String text)
        {
            // The queue is shared with the worker thread. Adding happens under the same lock that
            // DoWork uses to take a snapshot.
            System.Threading.Monitor.Enter(voiceQueue);
            voiceQueue.Add(text);
            System.Threading.Monitor.Exit(voiceQueue);
            // A new run starts only if none is active. Text added during a run is picked up by
            // RunWorkerCompleted.
            if (!voicePlayerThread.IsBusy)
                voicePlayerThread.RunWorkerAsync();
        }
        private void voicePlayerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Monitor.Enter(voiceQueue);
            // The list is copied and cleared under the lock. Speaking then happens outside the
            // lock, so playText is not blocked while speech runs.
            List<String> toVocalize = new List<String>(voiceQueue);
            voiceQueue.Clear();
            System.Threading.Monitor.Exit(voiceQueue);
            try
            {
                using (SpeechSynthesizer synth = new SpeechSynthesizer())
                    foreach (String sentence in toVocalize)
                        synth.Speak(sentence);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not initilize text-to-speech. Maybe upgrade the .net framework?");
            }
        }

        private void voicePlayerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the worker for sentences queued while the previous batch was being spoken.
            if (voiceQueue.Count() > 0)
                voicePlayerThread.RunWorkerAsync();
        }
    }
}
