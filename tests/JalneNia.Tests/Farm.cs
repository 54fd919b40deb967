/*
 * Test harness: Farm starts stubs/farm_server.py on a free loopback port with a warehouse the test
 * gives, and Window drives frmWarehouse as Program does (sys set, the form run with its own message
 * loop on a UI thread), with the web proxy pointed at the stand-in and message boxes answered here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JalneNia;
using JalneNia.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Farm : IDisposable
{
    /// <summary>
    /// Picked before the process starts, so the same number is passed to the script and used as the
    /// proxy port.
    /// </summary>
    public readonly int Port = FreePort();
    readonly Process server;

    public Farm(string warehouse)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs/farm_server.py"))) dir = Path.GetDirectoryName(dir);
        // The warehouse JSON goes through a temp file whose path is the script's second argument.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, warehouse);
        server = Process.Start(new ProcessStartInfo("python3", "stubs/farm_server.py " + Port + " " + file)
        {
            WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true
        });
        // Standard error is redirected and drained by an empty handler, so the script's log output
        // is read rather than shown.
        server.ErrorDataReceived += (s, e) => { };
        server.BeginErrorReadLine();
        // Polls until the script accepts a connection, at most 100 tries 50 ms apart, about 5
        // seconds; if it never does, the constructor returns without an error.
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", Port).Close(); return; }
            catch (SocketException) { Thread.Sleep(50); }
        }
    }

    public static int FreePort()
    {
        // Port 0 lets the system choose a free port, which is read back and released for the
        // caller to use.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Asks the stand-in directly, as the program would, for one of its replies.</summary>
    public string Post(string name, string form)
    {
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Port);
        return PrivoTor.PostRequest("http://farm.qzone.qq.com/cgi-bin/" + name, "", form);
    }

    public void Dispose()
    {
        // Kill, then wait, so the process is gone before the next test starts its own.
        server.Kill();
        server.WaitForExit();
    }
}

/// <summary>
/// Runs frmWarehouse on its own STA thread with a message loop; the test thread reaches the form's
/// controls only through Invoke.
/// </summary>
class Window : IDisposable
{
    public frmWarehouse Form;
    readonly Thread ui;

    public Window(int proxyPort)
    {
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", proxyPort);
        sys.uinY = "10001";
        sys.uID = "20001";
        ManualResetEvent shown = new ManualResetEvent(false);
        ui = new Thread(() =>
        {
            Form = new frmWarehouse();
            Form.Shown += (s, e) => shown.Set();
            Application.Run(Form);
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        Assert.True(shown.WaitOne(20000));
    }

    public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }
    public void Ui(Action a) { Form.Invoke(a); }

    public T Get<T>(string field)
    {
        return (T)typeof(frmWarehouse).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public DataGridView Grid { get { return Get<DataGridView>("_gridData"); } }
    public string Label { get { return Ui(() => Get<Label>("_lblAllNum").Text); } }
    public string Status { get { return Ui(() => Get<ToolStripStatusLabel>("_tMsg").Text); } }

    public void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 400 && !done(); i++) Thread.Sleep(50);
        Assert.True(done());
    }

    public void WaitLoaded() { WaitFor(() => Label.StartsWith("总数量")); }

    public string[] Column(string name)
    {
        return Ui(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray());
    }

    public void Set(string column, int row, object value) { Ui(() => Grid[column, row].Value = value); }

    /// <summary>Edits a cell as a user would, so the grid raises CellEndEdit.</summary>
    public void Edit(string column, int row, object value)
    {
        Ui(() =>
        {
            Grid.CurrentCell = Grid[column, row];
            Grid.BeginEdit(true);
            // Text cells have an editing control whose text is set; check box cells have none, so
            // the value goes through the editing cell.
            if (Grid.EditingControl != null) Grid.EditingControl.Text = value.ToString();
            else ((IDataGridViewEditingCell)Grid.CurrentCell).EditingCellFormattedValue = value;
            Grid.EndEdit();
        });
    }

    public void Check(string radio) { Ui(() => Get<RadioButton>(radio).Checked = true); }

    /// <summary>Starts a private handler on the UI thread without waiting for it.</summary>
    public IAsyncResult Begin(string handler, params object[] args)
    {
        MethodInfo m = typeof(frmWarehouse).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
        // BeginInvoke leaves the test thread free to find and answer the message boxes the handler
        // opens, whose modal loops still run Invoke calls.
        return Form.BeginInvoke(new Action(() => m.Invoke(Form, args)));
    }

    public IAsyncResult Link(int row)
    {
        return Begin("_gridData_CellContentClick", Grid, new DataGridViewCellEventArgs(Ui(() => Grid.Columns["but"].Index), row));
    }

    public void End(IAsyncResult ar) { Assert.True(ar.AsyncWaitHandle.WaitOne(20000)); Form.EndInvoke(ar); }

    /// <summary>Waits for the open message box, answers it and returns its text.</summary>
    public string Answer(DialogResult answer)
    {
        Form box = null;
        // The first modal open form is taken as the message box; WaitFor gives up after about 20
        // seconds.
        WaitFor(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal))) != null);
        return Ui(() =>
        {
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.DialogResult = answer;
            return text;
        });
    }

    public void Dispose()
    {
        Ui(() => Form.Close());
        ui.Join(10000);
    }
}
