using System;
using System.IO;
using System.Windows.Forms;

namespace sTermSchedule
{
    public partial class settingsForm : Form
    {
        public settingsForm()
        {
            InitializeComponent(); // Build the GUI
        }

        // Minutes after its time that an entry is removed
        public int getDeleteAfter()
        {
            return (int)deleteAfterBox.Value;
        }

        // Minutes before its time that an entry is announced
        public int getWarnBefore()
        {
            return (int)warnBeforeBox.Value;
        }

        public bool getHideOnClose()
        {
            return hideOnCloseCheck.Checked;
        }

        // One value per line, in the working folder beside entries.txt
        public void writeSettings()
        {
            String[] lines = { allowSecondsCheck.Checked.ToString(), showMainWindowCheck.Checked.ToString(), hideOnCloseCheck.Checked.ToString(),
                               getWarnBefore().ToString(), getDeleteAfter().ToString(), soundOnWarnBox.Text, soundOnDueBox.Text };
            File.WriteAllLines("settings.txt", lines);
        }

        // A missing file keeps the defaults set in the designer.
        public void loadSettings()
        {
            if (File.Exists("settings.txt"))
            {
                try
                {
                    string[] lines = File.ReadAllLines("settings.txt");
                    allowSecondsCheck.Checked = bool.Parse(lines[0]);
                    showMainWindowCheck.Checked = bool.Parse(lines[1]);
                    hideOnCloseCheck.Checked = bool.Parse(lines[2]);
                    warnBeforeBox.Value = int.Parse(lines[3]);
                    deleteAfterBox.Value = int.Parse(lines[4]);
                    soundOnWarnBox.Text = lines[5];
                    soundOnDueBox.Text = lines[6];
                }
                catch (Exception ex) { }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
