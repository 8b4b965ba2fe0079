using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using sTermSchedule;
using Xunit;

// Every Form1 starts the Server on 127.0.0.1:11547, so one Form1, run the way Program.Main
// runs it, serves the whole test run. Its working folder is a new temporary folder.
public class ToDoFixture : IDisposable
{
    public Form1 form;
    public readonly string repo, folder;
    readonly Thread ui;

    public ToDoFixture()
    {
        repo = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh")))
            repo = Path.GetDirectoryName(repo);
        Control.CheckForIllegalCrossThreadCalls = true; // as under a debugger: a window touched from another thread throws
        folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "todo-tests-" + Guid.NewGuid())).FullName;
        Environment.CurrentDirectory = folder;
        ManualResetEvent shown = new ManualResetEvent(false);
        ui = new Thread(() => { form = new Form1(); form.Shown += delegate { shown.Set(); }; Application.Run(form); });
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(shown.WaitOne(30000), "the ToDo window did not open");
    }

    // Runs on the window's thread, as the program's own events do; asserts inside fail the test.
    public void On(Action action)
    {
        Exception error = null;
        IAsyncResult done = form.BeginInvoke((Action)(() => { try { action(); } catch (Exception e) { error = e; } }));
        Assert.True(done.AsyncWaitHandle.WaitOne(15000), "the window did not answer");
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    public bool Wait(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
            Thread.Sleep(200);
        return condition();
    }

    // Waits for a condition read on the window's thread.
    public bool WaitOn(Func<bool> condition)
    {
        return Wait(() => { bool met = false; On(() => met = condition()); return met; });
    }

    // The designer's controls and the event handlers are private to Form1.
    public T Field<T>(string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    public void Call(string handler, EventArgs e)
    {
        typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, e });
    }

    // Exit from the tray menu ends the program.
    public void Dispose()
    {
        On(() => Call("exitToolStripMenuItem_Click", EventArgs.Empty));
        Assert.True(ui.Join(15000), "Exit did not end the program");
    }
}

[CollectionDefinition("ToDo")]
public class ToDoCollection : ICollectionFixture<ToDoFixture> { }
