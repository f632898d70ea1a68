using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the panel in the test process as Program does: each test class instance starts from the
/// default settings, an empty data folder and empty data blocks; a panel is started with the given
/// launcher arguments and driven through the events of its controls.
/// </summary>
public abstract class Panel : IDisposable
{
    // Environment.GetCommandLineArgs(), which the form reads, answers with these under Mono.
    [DllImport("__Internal")]
    static extern int mono_runtime_set_main_args(int argc, string[] argv);

    static readonly FieldInfo[] settings = typeof(InstrumentSettings).GetFields();
    static readonly object[] defaults = settings.Select(field => field.GetValue(null)).ToArray();
    static readonly string[] testHostArgs = Environment.GetCommandLineArgs();

    protected Panel()
    {
        for (int i = 0; i < settings.Length; i++)
        {
            settings[i].SetValue(null, defaults[i]);
        }
        ApplicationSettings.dataFilePath = Path.Combine(Path.GetTempPath(), "IndicatorPanel.Tests." + Guid.NewGuid()) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(ApplicationSettings.dataFilePath);
        foreach (Type block in typeof(MemoryMap.EnviroData).Assembly.GetTypes().Where(t => t.Namespace == "MemoryMap" && t.GetNestedType("Fields") != null))
        {
            File.Delete(Path.Combine(Path.GetTempPath(), block.Name));
        }
    }

    public void Dispose()
    {
        mono_runtime_set_main_args(testHostArgs.Length, testHostArgs);
        Directory.Delete(ApplicationSettings.dataFilePath, true);
    }

    protected static IndicatorPanelForm Start(params string[] arguments)
    {
        string[] args = new[] { "IndicatorPanel.exe" }.Concat(arguments).ToArray();
        mono_runtime_set_main_args(args.Length, args);
        IndicatorPanelForm form = new IndicatorPanelForm();
        form.Show();
        return form;
    }

    protected static IndicatorWidget Widget(Form form)
    {
        return form.Controls.OfType<IndicatorWidget>().Single();
    }

    protected static Element Element(Form form, string name)
    {
        return (Element)Widget(form).Instrument.GetObject(name);
    }

    protected static int[] LitWindows(Form form)
    {
        return Enumerable.Range(1, 22).Where(n => Element(form, "Window" + n + "Open").Visible).ToArray();
    }

    protected static ToolStripItem MenuItem(Form form, string text)
    {
        return Widget(form).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
    }

    /// <summary>
    /// Writes the fields into the data blocks as the simulator's bridge does, then lets the panel's
    /// timers run for two data ticks and more.
    /// </summary>
    protected static void Feed(params string[] fields)
    {
        Assert.Equal(0, SimFeed.Main(fields));
        Run(400);
    }

    protected static void Run(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Raises a control's event as Windows Forms does, through its protected On method.
    /// </summary>
    protected static void Raise(Control control, string name, EventArgs e)
    {
        control.GetType().GetMethod("On" + name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }
}
