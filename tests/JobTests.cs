/*
 * Drives the single shared Form1 from the fixture through its private handlers and public methods,
 * then checks the list, tray icon, timer, settings, files and network intake. The constructor runs
 * before every test on the window's thread: it empties the list with Delete all and shows the
 * window, so each test starts clean. Checks that touch controls run inside t.On on the UI thread.
 * t.Wait and t.WaitOn poll for effects that arrive later, from the socket, a second process or a
 * sound thread. Rows are found by their text in column 1; column 0 holds the due time or
 * "Anytime". Tests that change settings put them back in finally, because the form and
 * settings.txt outlive each test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using sTermSchedule;
using Xunit;

// One test a job of ../shared/jobs.md, each starting from an empty list and a shown window.
[Collection("ToDo")]
public class JobTests
{
    /// <summary>
    /// The fixture's form is the same object in every test of the collection, so anything one test
    /// leaves behind is seen by the next.
    /// </summary>
    readonly ToDoFixture t;
    readonly Form1 form;

    public JobTests(ToDoFixture fixture)
    {
        t = fixture;
        form = fixture.form;
        // Delete all also rewrites entries.txt, which Job08 expects to be empty afterwards.
        // restoreAndShow undoes a Hide, Close or Escape left by the previous test.
        t.On(() => { t.Call("deleteAllToolStripMenuItem_Click", EventArgs.Empty); form.restoreAndShow(); });
    }

    /// <summary>
    /// Each property reads the private designer field again by reflection, so it returns whatever
    /// control the form holds at that moment.
    /// </summary>
    ListView Items { get { return t.Field<ListView>("itemsListView"); } }
    DateTimePicker AddDate { get { return t.Field<DateTimePicker>("addDate"); } }
    DateTimePicker AddTime { get { return t.Field<DateTimePicker>("addTime"); } }
    TextBox AddTextBox { get { return t.Field<TextBox>("addTextBox"); } }

    ListViewItem Find(string text)
    {
        // Returns null when no row has that text, and tests use that to check removal; if texts
        // repeat, the first row in list order wins.
        return Items.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[1].Text == text);
    }

    // A time the given minutes from now, in the form addItem() writes with seconds allowed.
    static string At(double minutes)
    {
        // The backslashes keep '/' and ':' literal, so the culture's own separators are not
        // substituted; two spaces separate date and time. At(-1) gives a stamp one minute in the
        // past, which the form treats as due.
        return DateTime.Now.AddMinutes(minutes).ToString("yyyy\\/MM\\/dd  HH\\:mm\\:ss");
    }

    [Fact]
    public void Job01_StartOpensTheWindowAndTrayIconAndLoadsEntriesAndSettings()
    {
        // A tab separates the time column from the text; the é checks that the file's encoding
        // survives the load.
        File.WriteAllText("entries.txt", "Anytime\tCafé from the file" + Environment.NewLine);
        // Seven lines in the order writeSettings writes them: allow seconds, show window, hide on
        // close, warn before, delete after, warn sound, due sound. 7 is the warn-before value
        // checked below.
        File.WriteAllLines("settings.txt", new[] { "False", "True", "True", "7", "60", "", "" });
        try
        {
            t.On(() =>
            {
                t.Call("Form1_Load", EventArgs.Empty); // would stop at a MessageBox without the registry stand-in
                Assert.True(form.Visible);
                Assert.Equal("ToDo", form.Text);
                Assert.NotNull(form.notifyIcon.Icon);
                Assert.Same(t.Field<Icon>("blueIcon"), form.notifyIcon.Icon);
                Assert.Equal("Anytime", Find("Café from the file").SubItems[0].Text);
                Assert.Equal(7, form.ourSettings.getWarnBefore());
            });
        }
        finally
        {
            // Puts warn-before back to the designer's 5 minutes and reloads it, so later tests
            // such as Job06 and Job11 warn at that distance.
            File.WriteAllLines("settings.txt", new[] { "False", "True", "True", "5", "60", "", "" });
            t.On(() => form.ourSettings.loadSettings());
        }
    }

    [Fact]
    public void Job02_AddAtDateAndTimeByButtonEnterInTextBoxAndEnterInPicker()
    {
        // Two hours ahead keeps the entry neither warned nor due while the test runs.
        DateTime at = DateTime.Now.AddHours(2);
        // Minutes only, because seconds are off by default and the list then shows no seconds
        // field.
        string stamp = at.ToString("yyyy\\/MM\\/dd  HH\\:mm");
        t.On(() =>
        {
            AddDate.Checked = AddTime.Checked = true;
            AddDate.Value = AddTime.Value = at;
            AddTextBox.Text = "by button";
            t.Call("addButton_Click", EventArgs.Empty);
            AddTextBox.Text = "by enter";
            t.Call("addTextBox_KeyDown", new KeyEventArgs(Keys.Return));
            AddTextBox.Text = "by picker";
            // Return reaches Form1_KeyDown while the time picker has focus, which is the third way
            // to add.
            AddTime.Focus();
            t.Call("Form1_KeyDown", new KeyEventArgs(Keys.Return));
            foreach (string text in new[] { "by button", "by enter", "by picker" })
                Assert.Equal(stamp, Find(text).SubItems[0].Text);
        });
        // An add also writes entries.txt, with a tab between the stamp and the text.
        Assert.Contains(stamp + "\tby button", File.ReadAllText("entries.txt"));
    }

    [Fact]
    public void Job03_AddTimeFromNowTakesThePickerAsAnOffsetAcrossMidnight()
    {
        t.On(() =>
        {
            AddDate.Checked = false;
            AddTime.Checked = true;
            t.Call("addDate_ValueChanged", EventArgs.Empty); // raised by the picker when its box is unchecked
            Assert.True(t.Field<Label>("timeFromNowLabel").Visible);
            // Unchecking the date turns the time picker into an offset from now, starting at zero.
            Assert.Equal(TimeSpan.Zero, AddTime.Value.TimeOfDay);
            AddTime.Value = new DateTime(1970, 1, 1, 23, 59, 0); // crosses midnight unless it is now the first minute of a day
            AddTextBox.Text = "in a day";
            form.addItem();
            DateTime due = DateTime.Parse(Find("in a day").SubItems[0].Text);
            // 23 h 59 min is 1439 minutes. The range allows for the seconds cut from the stamp and
            // for a slow run.
            Assert.InRange((due - DateTime.Now).TotalMinutes, 1437, 1440);
        });
    }

    [Fact]
    public void Job03_TimeFromNowKeepsTheSecondsWhenSecondsAreAllowed()
    {
        t.On(() =>
        {
            // Changed directly on the shared settings dialog; the finally puts it back so later
            // tests see minute stamps.
            form.ourSettings.allowSecondsCheck.Checked = true;
            try
            {
                AddDate.Checked = false;
                AddTime.Checked = true;
                AddTime.Value = new DateTime(1970, 1, 1, 0, 0, 30);
                AddTextBox.Text = "in half a minute";
                form.addItem();
                ListViewItem item = Find("in half a minute");
                // 30 seconds ahead, measured after the add, leaves 25 to 30 seconds. The colour
                // check confirms the entry is not already treated as due, as it could be if its
                // seconds were cut.
                Assert.InRange((DateTime.Parse(item.SubItems[0].Text) - DateTime.Now).TotalSeconds, 25, 30);
                Assert.NotEqual(Color.Red, item.ForeColor);
            }
            finally { form.ourSettings.allowSecondsCheck.Checked = false; }
        });
    }

    [Fact]
    public void Job04_AnytimeEntryNeverWarnsNorWakesTheTimer()
    {
        t.On(() =>
        {
            AddDate.Checked = AddTime.Checked = false;
            AddTextBox.Text = "whenever";
            form.addItem();
            ListViewItem item = Find("whenever");
            Assert.Equal("Anytime", item.SubItems[0].Text);
            Assert.NotEqual(Color.Red, item.ForeColor);
            Assert.NotEqual(Color.DarkOrange, item.ForeColor);
            // 2,000,000,000 ms is the interval expected when no entry needs waking, so an Anytime
            // entry must not shorten it.
            Assert.Equal(2000000000, t.Field<Timer>("timer1").Interval);
        });
    }

    [Fact]
    public void Job05_EntriesComeBackFromTheFileUnchanged()
    {
        string at = At(180);
        t.On(() =>
        {
            // The two-argument addItem takes the text and a stamp string in the form At builds.
            form.addItem("Café at three", at);
            form.writeEntries();
            // Only the view is cleared, so loadEntries must bring the entry back from entries.txt
            // alone.
            Items.Items.Clear();
            form.loadEntries();
            Assert.Equal(at, Find("Café at three").SubItems[0].Text);
        });
    }

    [Fact]
    public void Job06_WarnedEntryTurnsOrangeDueEntryRedAndIconsAndWindowFollow()
    {
        t.On(() =>
        {
            form.addItem("soon", At(3));
            // Called directly instead of waiting for the timer; the checks below read what
            // refreshItems leaves.
            form.refreshItems();
            ListViewItem soon = Find("soon");
            Assert.Equal(Color.DarkOrange, soon.ForeColor);
            // Three minutes ahead, minus the moment the test has run, shows as 00:02:ss or
            // 00:03:ss in column 2.
            Assert.Matches(@"^00:0[23]:\d\d$", soon.SubItems[2].Text);
            Assert.Contains("soon in 3 minutes.", form.notifyIcon.BalloonTipText);
            Assert.Same(t.Field<Icon>("yellowIcon"), form.notifyIcon.Icon);
            // 3 minutes is 180,000 ms; the lower bound allows ten seconds of run time.
            Assert.InRange(t.Field<Timer>("timer1").Interval, 170000, 180000); // wakes when it is due

            // Hidden first, so the check below shows that the due entry brings the window back;
            // the designer has show-window checked.
            form.Hide();
            // One minute past is due but well inside the default 60-minute delete-after, so it
            // stays in the list.
            form.addItem("now", At(-1));
            form.refreshItems();
            Assert.Equal(Color.Red, Find("now").ForeColor);
            Assert.True(form.Visible);
            Assert.Contains("now, NOW.", form.notifyIcon.BalloonTipText);
            Assert.StartsWith("ToDo: now @ ", form.notifyIcon.Text);
            // One warned and one due entry give the red-yellow icon; once the warned row is
            // removed, plain red is expected.
            Assert.Same(t.Field<Icon>("redYellowIcon"), form.notifyIcon.Icon);
            Assert.Same(t.Field<Icon>("redYellowIcon"), form.Icon);

            Items.Items.Remove(soon);
            form.refreshItems();
            Assert.Same(t.Field<Icon>("redIcon"), form.notifyIcon.Icon);
        });
    }

    [Fact]
    public void Job07_EntriesPastDeleteAfterAreRemoved()
    {
        t.On(() =>
        {
            int deleteAfter = form.ourSettings.getDeleteAfter();
            // One minute on either side of the delete-after limit tests the boundary without
            // depending on how an exact match is rounded.
            form.addItem("long past", At(-deleteAfter - 1));
            form.addItem("just past", At(-deleteAfter + 1));
            form.refreshItems();
            Assert.Null(Find("long past"));
            Assert.NotNull(Find("just past"));
        });
    }

    [Fact]
    public void Job08_RemoveOneDeleteAllExpiredFromBothMenusAndDeleteAll()
    {
        t.On(() =>
        {
            form.addItem("expired", At(-2));
            form.addItem("pending", At(120));
            form.addItem("to remove", At(60));
            form.refreshItems();
            // Remove acts on the selected row.
            Find("to remove").Selected = true;
            t.Call("removeToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Null(Find("to remove"));

            t.Call("deleteAllExpiredToolStripMenuItem1_Click", EventArgs.Empty); // list menu
            Assert.Null(Find("expired"));
            Assert.NotNull(Find("pending"));
            // Deleting expired entries also rewrites the file.
            Assert.DoesNotContain("expired", File.ReadAllText("entries.txt"));

            form.addItem("expired too", At(-3));
            t.Call("deleteAllExpiredToolStripMenuItem_Click", EventArgs.Empty); // tray menu
            Assert.Null(Find("expired too"));

            t.Call("deleteAllToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Empty(Items.Items);
            // Delete all leaves entries.txt empty rather than missing.
            Assert.Equal("", File.ReadAllText("entries.txt"));
        });
    }

    [Fact]
    public void Job09_LeftClickOnARowCopiesItIntoTheEditors()
    {
        string at = At(90);
        t.On(() =>
        {
            form.addItem("lunch", at);
            form.addItem("whenever", "");
            foreach (string text in new[] { "lunch", "whenever" })
            {
                Rectangle row = Find(text).Bounds;
                // Clicks five pixels into the row at half its height, so the hit test lands on
                // that row.
                t.Call("itemsListView_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0));
                Assert.Equal(text, AddTextBox.Text);
                // A timed entry checks both pickers; an Anytime entry unchecks them.
                Assert.Equal(text == "lunch", AddDate.Checked);
                Assert.Equal(text == "lunch", AddTime.Checked);
            }
            Assert.Equal(DateTime.Parse(at), AddTime.Value); // from "lunch"; "whenever" leaves it
        });
    }

    [Fact]
    public void Job10_SettingsDialogIsAppliedAndKeptAcrossRestarts()
    {
        settingsForm dialog = form.ourSettings;
        // settingsButton_Click does not return until the dialog closes, so it is started with
        // BeginInvoke and the test thread keeps going; closed completes once it returns.
        IAsyncResult closed = form.BeginInvoke((Action)(() => t.Call("settingsButton_Click", EventArgs.Empty)));
        try
        {
            Assert.True(t.Wait(() => dialog.Visible), "the Settings dialog did not open");
            t.On(() =>
            {
                dialog.allowSecondsCheck.Checked = true;
                dialog.soundOnDueBox.Text = "due.wav";
                ((Button)typeof(settingsForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            });
            Assert.True(closed.AsyncWaitHandle.WaitOne(10000), "the Settings dialog did not close");
            t.On(() =>
            {
                // With seconds allowed, the time picker shows seconds once the dialog has closed.
                Assert.Equal("HH:mm:ss", AddTime.CustomFormat);
                form.Close(); // writes the settings, then hides to the tray
            });
            // A fresh dialog reading settings.txt behaves as the next start of the program would.
            settingsForm restarted = new settingsForm();
            restarted.loadSettings();
            Assert.True(restarted.allowSecondsCheck.Checked);
            Assert.Equal("due.wav", restarted.soundOnDueBox.Text);
        }
        finally
        {
            t.On(() =>
            {
                // Restores the defaults, applies them to the form and writes them, so settings.txt
                // matches again for later tests.
                dialog.allowSecondsCheck.Checked = false;
                dialog.soundOnDueBox.Text = "";
                form.applySettings();
                dialog.writeSettings();
            });
        }
    }

    [Fact]
    public void Job11_TrayHidesShowsAndAClickListsExpiredAndUpcoming()
    {
        t.On(() =>
        {
            t.Call("hideButton_Click", EventArgs.Empty);
            Assert.False(form.Visible);
            Assert.True(form.notifyIcon.Visible);
            t.Call("showToolStripMenuItem_Click", EventArgs.Empty);
            Assert.True(form.Visible);

            // Set so that the one-time balloon path runs; afterwards it must be false.
            form.firstHide = true;
            form.Close(); // hide on close, with the one-time balloon
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
            Assert.False(form.firstHide);
            t.Call("notifyIcon_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(form.Visible);

            // Three minutes is inside the 5-minute warning; the other three entries are not yet
            // warned.
            form.addItem("warned", At(3));
            form.addItem("second", At(30));
            form.addItem("third", At(40));
            form.addItem("fourth", At(50));
            form.refreshItems();
            t.Call("notifyIcon_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        });
        // The balloon comes once the 400 ms for a double click have passed.
        Assert.True(t.Wait(() => form.notifyIcon.BalloonTipText.StartsWith("Expired and upcoming:")));
        string info = form.notifyIcon.BalloonTipText;
        Assert.Contains("warned in 3 minutes.", info);
        Assert.Contains("third in 40 minutes.", info); // a warned entry is not one of the two upcoming
        // After the warned entry only the two nearest upcoming ones are listed, so "fourth" at 50
        // minutes is left out.
        Assert.DoesNotContain("fourth", info);
    }

    [Fact]
    public void Job12_HomeAndClicksOnCurrentlySetTheEditorsToNowEscapeCloses()
    {
        t.On(() =>
        {
            foreach (Action go in new Action[] {
                () => t.Call("Form1_KeyDown", new KeyEventArgs(Keys.Home)),
                () => t.Call("label1_DoubleClick", EventArgs.Empty),
                () => t.Call("currentTime_LinkClicked", new LinkLabelLinkClickedEventArgs(null)) })
            {
                // Reset to unchecked and far in the past before each action, so that action's
                // effect shows.
                AddDate.Checked = AddTime.Checked = false;
                AddTime.Value = new DateTime(1970, 1, 1);
                go();
                Assert.True(AddDate.Checked && AddTime.Checked);
                // Each of the three actions must check both pickers and set a time within five
                // seconds of now.
                Assert.InRange((DateTime.Now - AddTime.Value).TotalSeconds, 0, 5);
            }
            // Escape hides the window; the next test's constructor shows it again.
            t.Call("Form1_KeyDown", new KeyEventArgs(Keys.Escape));
            Assert.False(form.Visible);
        });
    }

    [Fact]
    public void Job14_BrowserExtensionMessagesAddEntries()
    {
        string longText = new string('x', 1500); // arrives in two reads of 1024 bytes
        t.On(() => form.Hide()); // the extension adds entries while the program waits in the tray
        // The address and port the Server listens on, as the fixture notes.
        using (TcpClient client = new TcpClient("127.0.0.1", 11547))
        {
            // A newline ends each message, tabs separate its fields and "<END>" closes the batch.
            // "bad minutes" and "no time" are malformed and must add nothing. 0.05 minutes is
            // three seconds, so "in a moment" comes due during the wait below.
            byte[] message = Encoding.UTF8.GetBytes("AddEntry\tplain café\nAddEntry_at\tat page\t2030/01/02  03:04\n" +
                "AddEntry_in\tin page\t90\nAddEntry_in\tin a moment\t0.05\nAddEntry_in\tbad minutes\tninety\nAddEntry_at\tno time\nAddEntry\t" + longText + "\n<END>");
            client.GetStream().Write(message, 0, message.Length);
        }
        // Waits for the last entry in the batch before checking the others.
        Assert.True(t.WaitOn(() => Find(longText) != null));
        t.On(() =>
        {
            Assert.Equal("Anytime", Find("plain café").SubItems[0].Text);
            Assert.Equal("2030/01/02  03:04", Find("at page").SubItems[0].Text);
            Assert.InRange((DateTime.Parse(Find("in page").SubItems[0].Text) - DateTime.Now).TotalMinutes, 88, 90);
            Assert.Null(Find("bad minutes"));
            Assert.Null(Find("no time"));
        });
        // No refreshItems is called here, so turning red shows the timer firing on its own.
        Assert.True(t.WaitOn(() => Find("in a moment").ForeColor == Color.Red), "the entry did not come due");
    }

    [Fact]
    public void Job15_SecondCopyHandsItsEntryToTheRunningOneAndCloses()
    {
        // start.sh runs a second copy with an AddEntry_in request on its command line: the text,
        // then 45 minutes.
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(t.repo, "start.sh"), "AddEntry_in \"from a second copy, Zoë\" 45");
        start.UseShellExecute = false;
        // Its own working folder keeps the second copy from touching the first copy's entries.txt
        // and settings.txt.
        start.WorkingDirectory = Directory.CreateDirectory(Path.Combine(t.folder, "second")).FullName;
        using (Process second = Process.Start(start))
            Assert.True(second.WaitForExit(60000), "the second copy did not close");
        // The entry appears in the fixture's form, so it reached the running copy.
        Assert.True(t.WaitOn(() => Find("from a second copy, Zoë") != null));
    }

    // Raises a due alert with the given sound box; true when the speaker stand-in gets samples.
    bool DueAlertPlays(string soundBox)
    {
        // The file in the working folder that collects the played samples.
        FileInfo speaker = new FileInfo(Path.Combine(t.folder, "speaker.raw"));
        // The length before the alert, so only growth caused by this alert counts.
        long before = speaker.Exists ? speaker.Length : 0;
        t.On(() =>
        {
            form.ourSettings.soundOnDueBox.Text = soundBox;
            form.addItem("ring", At(-1));
            form.refreshItems();
            // Cleared right after the refresh, so later alerts stay silent; the sound already
            // started still plays.
            form.ourSettings.soundOnDueBox.Text = "";
        });
        // The stand-in's file gets the samples once the sound device is released.
        return t.Wait(() => { GC.Collect(); GC.WaitForPendingFinalizers(); speaker.Refresh(); return speaker.Exists && speaker.Length > before; });
    }

    [Fact]
    public void Job16_DueSoundPlaysTheWavFileNamedInTheBox()
    {
        // beep.wav from the repository's tests folder.
        Assert.True(DueAlertPlays(Path.Combine(t.repo, "tests", "beep.wav")), "nothing was played");
    }

    [Fact]
    public void Job17_VocalizeSpeaksTheAlertWithEspeak()
    {
        // "vocalize" in the box speaks the alert through espeak-ng instead of playing a file.
        Assert.True(DueAlertPlays("vocalize"), "nothing was spoken");
    }
}
