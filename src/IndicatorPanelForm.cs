/*
 * Shows a borderless, top-most window that hosts an instrumentation widget with a panel of 22
 * indicator lamps, and keeps those lamps in step with data read from shared memory maps. Each lamp
 * is a pair of rectangles in the widget model, one open and one closed, and the switchWindowN
 * methods show one of the pair depending on a value and the power flag. Load looks up those
 * rectangles and the lighting groups, applies the bezel setting, restores placement, lock and zoom
 * from the instrument ini file, opens the memory maps and only then starts the timers. timer1
 * reads the maps and drives the lamps, and then updates the power flag that the lamp methods and
 * the lamp test also read. Mouse, keyboard and menu handlers move, zoom, lock and lamp-test the
 * panel, and zoom changes and deactivation write placement and scale back to the ini.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Utility;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;

public sealed class IndicatorPanelForm : System.Windows.Forms.Form
{
    #region Class Level Declarations
    /// <summary>
    /// Used only in MouseDown, together with ReleaseCapture, so that a left press on the borderless
    /// form drags the whole window.
    /// </summary>
    [DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    /// <summary>
    /// Called just before SendMessage in MouseDown; the existing note there says the move fails
    /// without this pair.
    /// </summary>
    [DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Filled when the field is initialized, before the constructor body runs. The constructor
    /// treats 12 or more entries, counting the executable path that GetCommandLineArgs puts first,
    /// as an embedded launch.
    /// </summary>
    public string[] commandLineArgs = System.Environment.GetCommandLineArgs();
    /// <summary>
    /// While true, the wheel and key zoom do nothing and a left press shows a "no" cursor instead
    /// of dragging. It is set from the ini in readSaveINI and from the lock menu item.
    /// </summary>
    bool instrumentLocked;
    /// <summary>
    /// Current zoom factor; 1.0 gives the base 808x120 size. The wheel and keys change it in steps
    /// of 0.0075, Reset Scale sets it back to 1.0, and readSaveINI loads it from the ini.
    /// </summary>
    double Z = 1.0;

    #region Rectangle Declarations
    /// <summary>
    /// Open-state rectangles, one for each of the 22 lamps, looked up by name in Load. The lookup
    /// uses an as cast, so a name missing from the model, or naming an object of another type,
    /// leaves the field null.
    /// </summary>
    PerpetuumSoft.Instrumentation.Model.Rectangle window1OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window2OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window3OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window4OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window5OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window6OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window7OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window8OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window9OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window10OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window11OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window12OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window13OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window14OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window15OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window16OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window17OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window18OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window19OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window20OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window21OpenRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window22OpenRectangle;
    /// <summary>
    /// Closed-state partners of the open rectangles. For any lamp, switchWindowN makes exactly one
    /// rectangle of the pair visible.
    /// </summary>
    PerpetuumSoft.Instrumentation.Model.Rectangle window1ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window2ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window3ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window4ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window5ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window6ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window7ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window8ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window9ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window10ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window11ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window12ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window13ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window14ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window15ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window16ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window17ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window18ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window19ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window20ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window21ClosedRectangle;
    PerpetuumSoft.Instrumentation.Model.Rectangle window22ClosedRectangle;
    #endregion

    #region Lit range values
    /// <summary>
    /// Inclusive lower bound of each lamp's lit range. With the defaults of 1.0 here and 2.0 for
    /// the close bound, a value of 1 lights the lamp, while 0 and 2 do not. lampTest and the lamp
    /// 18 and 19 logic pass these bounds in to force a lamp on.
    /// </summary>
    double zWindowOpen1 = 1.0;
    double zWindowOpen2 = 1.0;
    double zWindowOpen3 = 1.0;
    double zWindowOpen4 = 1.0;
    double zWindowOpen5 = 1.0;
    double zWindowOpen6 = 1.0;
    double zWindowOpen7 = 1.0;
    double zWindowOpen8 = 1.0;
    double zWindowOpen9 = 1.0;
    double zWindowOpen10 = 1.0;
    double zWindowOpen11 = 1.0;
    double zWindowOpen12 = 1.0;
    double zWindowOpen13 = 1.0;
    double zWindowOpen14 = 1.0;
    double zWindowOpen15 = 1.0;
    double zWindowOpen16 = 1.0;
    double zWindowOpen17 = 1.0;
    double zWindowOpen18 = 1.0;
    double zWindowOpen19 = 1.0;
    double zWindowOpen20 = 1.0;
    double zWindowOpen21 = 1.0;
    double zWindowOpen22 = 1.0;
    /// <summary>
    /// Exclusive upper bound of each lamp's lit range. Passing this bound to switchWindowN always
    /// gives the closed state, because value &lt; close fails, so lampTest and the power-off branch
    /// of timer1 use it to turn lamps off.
    /// </summary>
    double zWindowClose1 = 2.0;
    double zWindowClose2 = 2.0;
    double zWindowClose3 = 2.0;
    double zWindowClose4 = 2.0;
    double zWindowClose5 = 2.0;
    double zWindowClose6 = 2.0;
    double zWindowClose7 = 2.0;
    double zWindowClose8 = 2.0;
    double zWindowClose9 = 2.0;
    double zWindowClose10 = 2.0;
    double zWindowClose11 = 2.0;
    double zWindowClose12 = 2.0;
    double zWindowClose13 = 2.0;
    double zWindowClose14 = 2.0;
    double zWindowClose15 = 2.0;
    double zWindowClose16 = 2.0;
    double zWindowClose17 = 2.0;
    double zWindowClose18 = 2.0;
    double zWindowClose19 = 2.0;
    double zWindowClose20 = 2.0;
    double zWindowClose21 = 2.0;
    double zWindowClose22 = 2.0;
    #endregion

    //Day and Night mode
    bool instrumentPowerOn;
    /// <summary>
    /// Night lighting group. Load hides it, and timer1 shows it only when the lighting setting is
    /// "NightMode", the environment reports dark and night mode is enabled.
    /// </summary>
    Group nightMode;
    /// <summary>
    /// Despite the name, this is the group that applyBezelSetting shows or hides as the outer
    /// bezel.
    /// </summary>
    Group dayMode;
    /// <summary>
    /// Group handled like nightMode, but only when the lighting setting is "Gold350".
    /// </summary>
    Group goldAs350;
    /// <summary>
    /// Set by a press on the bezel bounds and cleared on mouse-up. While it is true, timer1 still
    /// reads data and updates power, but it leaves the lamps alone.
    /// </summary>
    bool lampTestRunning = false;
    #endregion

    #region Instrument Method Declarations
    /// <summary>
    /// InitializeComponent runs first because every statement after it touches the widget or menu
    /// items that it creates.
    /// </summary>
    public IndicatorPanelForm()
    {
        InitializeComponent();

        //If No Instrument Number parse Command line
        if (commandLineArgs.Length >= 12)
        {
            // Runs before the ini path is built from InstrumentSettings.panelName and
            // instrumentNumber. For example, panel "P" with number 3 gives dataFilePath +
            // "InstrumentSettings_P_3.ini".
            StartUp.parseCommandLine(commandLineArgs);
            //Select .ini file to read based upon instrument number and panel name:
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "InstrumentSettings_" + InstrumentSettings.panelName + "_" + InstrumentSettings.instrumentNumber + ".ini";

            // In the embedded launch the Quit item and the separator above it are hidden, so the
            // menu offers only lock, bezel and reset.
            quitToolStripMenuItem.Visible = false;
            toolStripSeparator2.Visible = false;

            //Disable context menu when instrument locked in embedded screens.
            if (InstrumentSettings.lockInstrument)
            {
                // This clears ContextMenu. InitializeComponent attached the menu through
                // ContextMenuStrip, and Load clears that property when the instrument is locked.
                Instrument_Widget.ContextMenu = null;
            }
        }
        else
        {
            //Load defualt (if panel name and instrument number are not set):
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "DefaultInstrumentSettings.ini";
        }

        // When unlicensed, a timer starts at 600000 ms and hides the widget on its first tick. It
        // is held only in a local variable and is not added to components, so Dispose does not
        // release it.
        if (InstrumentSettings.instrumentLicensed == false)
        {
            Timer appState_timer = new Timer();
            appState_timer.Tick += new EventHandler(appState_timer_Tick);
            appState_timer.Interval = 600000; //10 minutes
            appState_timer.Enabled = true;
        }
        // The wheel handler is attached here in code. InitializeComponent wires key and mouse
        // button events but not the wheel.
        Instrument_Widget.MouseWheel += new MouseEventHandler(Instrument_Widget_MouseWheel);
    }

    /// <summary>
    /// Hides the widget on every tick of the unlicensed timer. Nothing in this form makes the
    /// widget visible again.
    /// </summary>
    private void appState_timer_Tick(object sender, System.EventArgs e)
    {
        Instrument_Widget.Visible = false;
    }

    /// <summary>
    /// The form and widget sizes are the base 808x120 times the factor, rounded. For example, 1.25
    /// gives 1010x150 and 0.5 gives 404x60. The widget's ZoomScale is set to the same factor so its
    /// drawing matches the new size.
    /// </summary>
    private void scaleInstrument(double zoomScale)
    {
        this.Size = new System.Drawing.Size((int)(Math.Round(808 * zoomScale)), (int)(Math.Round(120 * zoomScale)));
        this.Instrument_Widget.Size = this.Size;
        Instrument_Widget.ZoomScale = zoomScale;
    }

    private void Instrument_Widget_MouseWheel(object sender, MouseEventArgs e)
    {
        if (instrumentLocked == false)
        {
            // One wheel notch reports Delta 120, so the step is 120/1000/16 = 0.0075, which equals
            // one + key press. Scrolling the other way gives a negative delta and shrinks the
            // panel.
            double step_size = ((double)e.Delta / 1000) / 16;
            Z += step_size;
            scaleInstrument(Z);
            scaleSaveINI();
        }
    }
    private void IndicatorPanelForm_KeyDown(object sender, KeyEventArgs e)
    {
        // Key zoom, like the wheel, only works while the instrument is unlocked. Keys other than
        // + and - leave the step at 0, but still rewrite the same size and save the ini.
        if (instrumentLocked == false)
        {
            double step_size = 0;
            if (e.KeyCode == Keys.Add)
            {
                // Keys.Add and Keys.Subtract are the numeric keypad + and - keys. The main
                // keyboard's plus and minus keys fall into the zero-step path.
                step_size = 0.0075;
            }
            else if (e.KeyCode == Keys.Subtract)
            {
                step_size = -0.0075;
            }
            Z += step_size;
            scaleInstrument(Z);
            scaleSaveINI();
        }
    }

    /// <summary>
    /// Stores the screen index and the window position relative to that screen's top-left corner,
    /// so readSaveINI can rebuild the position if monitors are rearranged. Example: the form at
    /// (2000, 100) on screen 1, whose bounds start at (1920, 0), is stored as Screen 1, Location_X
    /// 80, Location_Y 100.
    /// </summary>
    private void scaleSaveINI()
    {
        Screen current_screen = Screen.FromControl(this);
        int screenNum = Array.IndexOf(Screen.AllScreens, current_screen);
        int screenLeft = current_screen.Bounds.X;
        int screenTop = current_screen.Bounds.Y;
        int rel_x = this.Location.X - screenLeft;
        int rel_y = this.Location.Y - screenTop;

        IniFiles.WriteInstrumentIni("Generic_Instrument_Settings", "Screen", screenNum.ToString());
        IniFiles.WriteInstrumentIni("Generic_Instrument_Settings", "Location_X", rel_x.ToString());
        IniFiles.WriteInstrumentIni("Generic_Instrument_Settings", "Location_Y", rel_y.ToString());
        // The "resizeEnabled" key holds the lock menu's checked state, which readSaveINI reads
        // back as instrumentLocked.
        IniFiles.WriteInstrumentIni("Generic_Instrument_Settings", "resizeEnabled", lockInstrumentToolStripMenuItem.Checked.ToString());
        // Z is written with the current culture's format, and readSaveINI parses it with
        // Double.Parse in the same culture.
        IniFiles.WriteInstrumentIni("Instrument_Scaling", "Zoom Scale", Z.ToString());
    }

    /// <summary>
    /// Restores placement, lock and zoom only if Location_X exists; otherwise the form keeps its
    /// position and only the final scaleInstrument(Z) runs. Location_Y has no null check of its
    /// own, so it is expected whenever Location_X is present.
    /// </summary>
    private void readSaveINI()
    {
        if (IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Location_X") != null)
        {
            int screenNum = 0;
            if (IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Screen") != null)
            {
                screenNum = int.Parse(IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Screen"));
            }
            //If user has changed Windows screen configuration to have fewer monitors,
            //then check to make sure we're not using a monitor that doesn't exist.
            if (screenNum > (Screen.AllScreens.Count() - 1))
            {
                screenNum = 0;
            }
            Screen monitor_screen = Screen.AllScreens[screenNum];
            int screen_x_offset = monitor_screen.Bounds.X;
            int screen_y_offset = monitor_screen.Bounds.Y;
            int desktop_x = int.Parse(IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Location_X")) + screen_x_offset;
            int desktop_y = int.Parse(IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Location_Y")) + screen_y_offset;
            this.Location = new System.Drawing.Point(desktop_x, desktop_y);
            if (IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "resizeEnabled") != null)
            {
                // The global lock setting overrides the ini value. An ini value of False with
                // InstrumentSettings.lockInstrument true still gives a locked instrument.
                instrumentLocked = (bool.Parse(IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "resizeEnabled")) || InstrumentSettings.lockInstrument);
            }
            else
            {
                //Default value if no ini value set:
                instrumentLocked = false;
            }
            // Setting Checked raises CheckedChanged when the value changes, which enables or
            // disables Reset Scale to match.
            lockInstrumentToolStripMenuItem.Checked = instrumentLocked;

            // Zoom is restored only inside the Location_X branch, so an ini file that has a scale
            // but no location starts at 1.0.
            if (IniFiles.ReadInstrumentIni("Instrument_Scaling", "Zoom Scale") != null)
            {
                Z = Double.Parse(IniFiles.ReadInstrumentIni("Instrument_Scaling", "Zoom Scale"));
            }
        }
        // Runs on every path, so the form always takes the size for Z, even when the ini file had
        // no values.
        scaleInstrument(Z);
    }

    private void addWidgetToolTips()
    {

    }

    /// <summary>
    /// The lookups come first because applyBezelSetting uses dayMode and the switch methods use the
    /// rectangles. The maps are opened before timer1 is enabled, so the first tick can read them.
    /// </summary>
    private void IndicatorPanelForm_Load(object sender, EventArgs e)
    {
        window1OpenRectangle = Instrument_Widget.Instrument.GetObject("Window1Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window2OpenRectangle = Instrument_Widget.Instrument.GetObject("Window2Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window3OpenRectangle = Instrument_Widget.Instrument.GetObject("Window3Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window4OpenRectangle = Instrument_Widget.Instrument.GetObject("Window4Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window5OpenRectangle = Instrument_Widget.Instrument.GetObject("Window5Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window6OpenRectangle = Instrument_Widget.Instrument.GetObject("Window6Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window7OpenRectangle = Instrument_Widget.Instrument.GetObject("Window7Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window8OpenRectangle = Instrument_Widget.Instrument.GetObject("Window8Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window9OpenRectangle = Instrument_Widget.Instrument.GetObject("Window9Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window10OpenRectangle = Instrument_Widget.Instrument.GetObject("Window10Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window11OpenRectangle = Instrument_Widget.Instrument.GetObject("Window11Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window12OpenRectangle = Instrument_Widget.Instrument.GetObject("Window12Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window13OpenRectangle = Instrument_Widget.Instrument.GetObject("Window13Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window14OpenRectangle = Instrument_Widget.Instrument.GetObject("Window14Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window15OpenRectangle = Instrument_Widget.Instrument.GetObject("Window15Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window16OpenRectangle = Instrument_Widget.Instrument.GetObject("Window16Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window17OpenRectangle = Instrument_Widget.Instrument.GetObject("Window17Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window18OpenRectangle = Instrument_Widget.Instrument.GetObject("Window18Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window19OpenRectangle = Instrument_Widget.Instrument.GetObject("Window19Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window20OpenRectangle = Instrument_Widget.Instrument.GetObject("Window20Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window21OpenRectangle = Instrument_Widget.Instrument.GetObject("Window21Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window22OpenRectangle = Instrument_Widget.Instrument.GetObject("Window22Open") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window1ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window1Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window2ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window2Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window3ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window3Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window4ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window4Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window5ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window5Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window6ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window6Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window7ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window7Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window8ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window8Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window9ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window9Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window10ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window10Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window11ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window11Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window12ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window12Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window13ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window13Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window14ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window14Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window15ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window15Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window16ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window16Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window17ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window17Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window18ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window18Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window19ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window19Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window20ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window20Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window21ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window21Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        window22ClosedRectangle = Instrument_Widget.Instrument.GetObject("Window22Close") as PerpetuumSoft.Instrumentation.Model.Rectangle;
        // Lamp 3 starts unlit. timerSolid only toggles its closed rectangle while this open
        // rectangle is visible.
        window3OpenRectangle.Visible = false;

        //Find lighting mode elements in instrument:
        dayMode = Instrument_Widget.Instrument.GetObject("DayVersion") as PerpetuumSoft.Instrumentation.Model.Group;
        nightMode = Instrument_Widget.Instrument.GetObject("NightVersion") as PerpetuumSoft.Instrumentation.Model.Group;
        goldAs350 = Instrument_Widget.Instrument.GetObject("GoldVersion") as PerpetuumSoft.Instrumentation.Model.Group;
        // The night and gold groups stay hidden until timer1 sees a dark environment with the
        // matching lighting setting.
        nightMode.Visible = false;
        goldAs350.Visible = false;

        applyBezelSetting();
        addWidgetToolTips();
        readSaveINI();
        openMemoryMaps();

        if (InstrumentSettings.lockInstrument)
        {
            Instrument_Widget.ContextMenuStrip = null;
        }

        // Tick period in milliseconds, taken from the settings. timer1 has no interval in
        // InitializeComponent, so until this line it would use the Timer default.
        timer1.Interval = InstrumentSettings.valueReadInterval;

        timer1.Enabled = true;
        // timerSolid runs at the 500 ms set in InitializeComponent.
        timerSolid.Enabled = true;
    }

    /// <summary>
    /// An ini value, when present, decides the bezel, and InstrumentSettings.showBezel is used
    /// otherwise. Checked records which source was used, and toggleBezelToolStripMenuItem_Click
    /// depends on it. With an ini value, the text names the action that flips the current state;
    /// without one, the text is inverted, so a visible bezel reads "Show Outer Bezel".
    /// </summary>
    private void applyBezelSetting()
    {
        if (IniFiles.ReadInstrumentIni("Instrument_Bezel", "Bezel_is_On") != null)
        {
            dayMode.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Instrument_Bezel", "Bezel_is_On"));
            if (!dayMode.Visible)
            {
                toggleBezelToolStripMenuItem.Text = "Show Outer Bezel";
            }
            else
            {
                toggleBezelToolStripMenuItem.Text = "Hide Outer Bezel";
            }
            toggleBezelToolStripMenuItem.Checked = true;
        }
        else
        {
            dayMode.Visible = InstrumentSettings.showBezel;
            if (dayMode.Visible)
            {
                toggleBezelToolStripMenuItem.Text = "Show Outer Bezel";
            }
            else
            {
                toggleBezelToolStripMenuItem.Text = "Hide Outer Bezel";
            }
            toggleBezelToolStripMenuItem.Checked = false;
        }
        // Asks the widget's instrument model to recalculate after the group visibility change.
        Instrument_Widget.Instrument.Recalculate();
    }

    /// <summary>
    /// Each map is opened or created and then initialized, pair by pair. timer1_Tick calls read on
    /// the same six maps and swallows any failure while they are not yet usable.
    /// </summary>
    private void openMemoryMaps()
    {
        //Read Memory Map
        EnviroData.openOrCreate();
        EnviroData.initialize();
        AcfSystemsData.openOrCreate();
        AcfSystemsData.initialize();
        AnnunciatorData.openOrCreate();
        AnnunciatorData.initialize();
        SwitchesData.openOrCreate();
        SwitchesData.initialize();
        EngineData.openOrCreate();
        EngineData.initialize();
        FailureData.openOrCreate();
        FailureData.initialize();
    }
    #endregion

    #region Resize Instrument
    /// <summary>
    /// A press on the element named "BezelBounds", with any button, starts the lamp test. A left
    /// press anywhere else drags the window unless it is locked. The else-if is the exact
    /// complement of the first test.
    /// </summary>
    private void IndicatorPanelForm_MouseDown(object sender, MouseEventArgs e)
    {
        //Determine which object was hit during mouse down event
        PerpetuumSoft.Instrumentation.Model.Element instrument_object;
        instrument_object = Instrument_Widget.GetElementAt(e.X, e.Y);

        if (String.Compare(instrument_object.Name, "BezelBounds") != 0)
        {
            if (e.Button == MouseButtons.Left)
            {
                // While the instrument is locked, the press only shows a
                // "no" cursor and the window stays put.
                if (instrumentLocked == true)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.No;//The instrument is locked to the sim! Hands up! Don't shoot!
                }
                //This is the magic that lets us move the entire window around!!!!! Without it the move fails miserably!!!
                else
                {
                    // The hand cursor is set, then capture is released and the message is sent to
                    // this form's own handle, which starts the drag described in the existing
                    // note.
                    Cursor.Current = Cursors.Hand;
                    ReleaseCapture();
                    SendMessage(this.Handle, 0xA1, 0x2, 0);
                }
            }
        }
        else if (String.Compare(instrument_object.Name, "BezelBounds") == 0)
        {
            // The matching lampTest(false) comes from MouseUp, so the lamps stay lit only while
            // the button is held.
            lampTest(true);

        }
    }

    /// <summary>
    /// Does nothing while power is off, so neither the flag nor any lamp changes then. Passing each
    /// open bound lights every lamp, and passing each close bound darkens them all. After the test
    /// ends, lamps stay dark until the next timer1 tick writes live values again.
    /// </summary>
    private void lampTest(bool onOff)
    {
        if (instrumentPowerOn == true)
        {
            if (onOff == true)
            {
                // While lampTestRunning is true, timer1 skips its lamp updates. Without that the
                // next data tick would overwrite the test pattern.
                lampTestRunning = true;
                // All 22 lamps are lit, including 1, 5, 6, 7, 11 and 21, which timer1 drives only
                // in its power-off branch.
                switchWindow1(zWindowOpen1);
                switchWindow2(zWindowOpen2);
                switchWindow3(zWindowOpen3);
                switchWindow4(zWindowOpen4);
                switchWindow5(zWindowOpen5);
                switchWindow6(zWindowOpen6);
                switchWindow7(zWindowOpen7);
                switchWindow8(zWindowOpen8);
                switchWindow9(zWindowOpen9);
                switchWindow10(zWindowOpen10);
                switchWindow11(zWindowOpen11);
                switchWindow12(zWindowOpen12);
                switchWindow13(zWindowOpen13);
                switchWindow14(zWindowOpen14);
                switchWindow15(zWindowOpen15);
                switchWindow16(zWindowOpen16);
                switchWindow17(zWindowOpen17);
                switchWindow18(zWindowOpen18);
                switchWindow19(zWindowOpen19);
                switchWindow20(zWindowOpen20);
                switchWindow21(zWindowOpen21);
                switchWindow22(zWindowOpen22);
            }
            else
            {
                lampTestRunning = false;
                switchWindow1(zWindowClose1);
                switchWindow2(zWindowClose2);
                switchWindow3(zWindowClose3);
                switchWindow4(zWindowClose4);
                switchWindow5(zWindowClose5);
                switchWindow6(zWindowClose6);
                switchWindow7(zWindowClose7);
                switchWindow8(zWindowClose8);
                switchWindow9(zWindowClose9);
                switchWindow10(zWindowClose10);
                switchWindow11(zWindowClose11);
                switchWindow12(zWindowClose12);
                switchWindow13(zWindowClose13);
                switchWindow14(zWindowClose14);
                switchWindow15(zWindowClose15);
                switchWindow16(zWindowClose16);
                switchWindow17(zWindowClose17);
                switchWindow18(zWindowClose18);
                switchWindow19(zWindowClose19);
                switchWindow20(zWindowClose20);
                switchWindow21(zWindowClose21);
                switchWindow22(zWindowClose22);
            }
        }
    }

    # region Rectangle Switcher Methods
    /// <summary>
    /// Lights the lamp only for a value in the half-open range [zWindowOpen1, zWindowClose1) and
    /// only while power is on. With the defaults, 1.5 lights it, and 0, 2 or any value while
    /// unpowered show the closed rectangle. The other 21 methods apply the same rule to their own
    /// bounds and rectangles.
    /// </summary>
    private void switchWindow1(double value)
    {
        if (value >= zWindowOpen1 && value < zWindowClose1 && instrumentPowerOn == true)
        {
            window1OpenRectangle.Visible = true;
            window1ClosedRectangle.Visible = false;
        }
        else
        {
            window1OpenRectangle.Visible = false;
            window1ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow2(double value)
    {
        if (value >= zWindowOpen2 && value < zWindowClose2 && instrumentPowerOn == true)
        {
            window2OpenRectangle.Visible = true;
            window2ClosedRectangle.Visible = false;
        }
        else
        {
            window2OpenRectangle.Visible = false;
            window2ClosedRectangle.Visible = true;
        }
    }

    /// <summary>
    /// When this lights lamp 3, it hides the closed rectangle, and timerSolid then toggles that
    /// rectangle every 500 ms. Each later call from timer1 that keeps the lamp lit hides it again.
    /// </summary>
    private void switchWindow3(double value)
    {
        if (value >= zWindowOpen3 && value < zWindowClose3 && instrumentPowerOn == true)
        {
            window3OpenRectangle.Visible = true;
            window3ClosedRectangle.Visible = false;
        }
        else
        {
            window3OpenRectangle.Visible = false;
            window3ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow4(double value)
    {
        if (value >= zWindowOpen4 && value < zWindowClose4 && instrumentPowerOn == true)
        {
            window4OpenRectangle.Visible = true;
            window4ClosedRectangle.Visible = false;
        }
        else
        {
            window4OpenRectangle.Visible = false;
            window4ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow5(double value)
    {
        if (value >= zWindowOpen5 && value < zWindowClose5 && instrumentPowerOn == true)
        {
            window5OpenRectangle.Visible = true;
            window5ClosedRectangle.Visible = false;
        }
        else
        {
            window5OpenRectangle.Visible = false;
            window5ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow6(double value)
    {
        if (value >= zWindowOpen6 && value < zWindowClose6 && instrumentPowerOn == true)
        {
            window6OpenRectangle.Visible = true;
            window6ClosedRectangle.Visible = false;
        }
        else
        {
            window6OpenRectangle.Visible = false;
            window6ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow7(double value)
    {
        if (value >= zWindowOpen7 && value < zWindowClose7 && instrumentPowerOn == true)
        {
            window7OpenRectangle.Visible = true;
            window7ClosedRectangle.Visible = false;
        }
        else
        {
            window7OpenRectangle.Visible = false;
            window7ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow8(double value)
    {
        if (value >= zWindowOpen8 && value < zWindowClose8 && instrumentPowerOn == true)
        {
            window8OpenRectangle.Visible = true;
            window8ClosedRectangle.Visible = false;
        }
        else
        {
            window8OpenRectangle.Visible = false;
            window8ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow9(double value)
    {
        if (value >= zWindowOpen9 && value < zWindowClose9 && instrumentPowerOn == true)
        {
            window9OpenRectangle.Visible = true;
            window9ClosedRectangle.Visible = false;
        }
        else
        {
            window9OpenRectangle.Visible = false;
            window9ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow10(double value)
    {
        if (value >= zWindowOpen10 && value < zWindowClose10 && instrumentPowerOn == true)
        {
            window10OpenRectangle.Visible = true;
            window10ClosedRectangle.Visible = false;
        }
        else
        {
            window10OpenRectangle.Visible = false;
            window10ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow11(double value)
    {
        if (value >= zWindowOpen11 && value < zWindowClose11 && instrumentPowerOn == true)
        {
            window11OpenRectangle.Visible = true;
            window11ClosedRectangle.Visible = false;
        }
        else
        {
            window11OpenRectangle.Visible = false;
            window11ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow12(double value)
    {
        if (value >= zWindowOpen12 && value < zWindowClose12 && instrumentPowerOn == true)
        {
            window12OpenRectangle.Visible = true;
            window12ClosedRectangle.Visible = false;
        }
        else
        {
            window12OpenRectangle.Visible = false;
            window12ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow13(double value)
    {
        if (value >= zWindowOpen13 && value < zWindowClose13 && instrumentPowerOn == true)
        {
            window13OpenRectangle.Visible = true;
            window13ClosedRectangle.Visible = false;
        }
        else
        {
            window13OpenRectangle.Visible = false;
            window13ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow14(double value)
    {
        if (value >= zWindowOpen14 && value < zWindowClose14 && instrumentPowerOn == true)
        {
            window14OpenRectangle.Visible = true;
            window14ClosedRectangle.Visible = false;
        }
        else
        {
            window14OpenRectangle.Visible = false;
            window14ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow15(double value)
    {
        if (value >= zWindowOpen15 && value < zWindowClose15 && instrumentPowerOn == true)
        {
            window15OpenRectangle.Visible = true;
            window15ClosedRectangle.Visible = false;
        }
        else
        {
            window15OpenRectangle.Visible = false;
            window15ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow16(double value)
    {
        if (value >= zWindowOpen16 && value < zWindowClose16 && instrumentPowerOn == true)
        {
            window16OpenRectangle.Visible = true;
            window16ClosedRectangle.Visible = false;
        }
        else
        {
            window16OpenRectangle.Visible = false;
            window16ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow17(double value)
    {
        if (value >= zWindowOpen17 && value < zWindowClose17 && instrumentPowerOn == true)
        {
            window17OpenRectangle.Visible = true;
            window17ClosedRectangle.Visible = false;
        }
        else
        {
            window17OpenRectangle.Visible = false;
            window17ClosedRectangle.Visible = true;
        }
    }

    /// <summary>
    /// timer1 passes 0 here, which is unlit, when transmission oil pressure is strictly between 0
    /// and 1. For 0 or less, or 1 or more, it passes the open bound, which is lit while powered.
    /// </summary>
    private void switchWindow18(double value)
    {
        if (value >= zWindowOpen18 && value < zWindowClose18 && instrumentPowerOn == true)
        {
            window18OpenRectangle.Visible = true;
            window18ClosedRectangle.Visible = false;
        }
        else
        {
            window18OpenRectangle.Visible = false;
            window18ClosedRectangle.Visible = true;
        }
    }

    /// <summary>
    /// Uses the same rule as lamp 18, applied to transmission oil temperature. For example, 0.5
    /// leaves the lamp dark, while 0 or 1.2 lights it.
    /// </summary>
    private void switchWindow19(double value)
    {
        if (value >= zWindowOpen19 && value < zWindowClose19 && instrumentPowerOn == true)
        {
            window19OpenRectangle.Visible = true;
            window19ClosedRectangle.Visible = false;
        }
        else
        {
            window19OpenRectangle.Visible = false;
            window19ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow20(double value)
    {
        if (value >= zWindowOpen20 && value < zWindowClose20 && instrumentPowerOn == true)
        {
            window20OpenRectangle.Visible = true;
            window20ClosedRectangle.Visible = false;
        }
        else
        {
            window20OpenRectangle.Visible = false;
            window20ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow21(double value)
    {
        if (value >= zWindowOpen21 && value < zWindowClose21 && instrumentPowerOn == true)
        {
            window21OpenRectangle.Visible = true;
            window21ClosedRectangle.Visible = false;
        }
        else
        {
            window21OpenRectangle.Visible = false;
            window21ClosedRectangle.Visible = true;
        }
    }

    private void switchWindow22(double value)
    {
        if (value >= zWindowOpen22 && value < zWindowClose22 && instrumentPowerOn == true)
        {
            window22OpenRectangle.Visible = true;
            window22ClosedRectangle.Visible = false;
        }
        else
        {
            window22OpenRectangle.Visible = false;
            window22ClosedRectangle.Visible = true;
        }
    }

    #endregion
    /// <summary>
    /// A drag done through SendMessage does not save anything itself, so a new window position
    /// reaches the ini here or on the next zoom change.
    /// </summary>
    private void IndicatorPanelForm_Deactivate(object sender, EventArgs e)
    {
        scaleSaveINI();
    }
    #endregion

    /// <summary>
    /// Formats with the current culture, the same way scaleSaveINI writes Z.
    /// </summary>
    private string dvals(double value)
    {
        return value.ToString();
    }

    /// <summary>
    /// Runs for any button. It restores the default cursor and ends a running lamp test.
    /// </summary>
    private void IndicatorPanelForm_MouseUp(object sender, MouseEventArgs e)
    {
        Cursor = Cursors.Default;
        if (lampTestRunning == true)
        {
            lampTest(false);
        }
    }

    /// <summary>
    /// CheckOnClick flips Checked before Click is raised, so Checked here is already the new state.
    /// Unlike readSaveINI, this does not OR in InstrumentSettings.lockInstrument.
    /// </summary>
    private void lockInstrumentToolStripMenuItem_Click(object sender, EventArgs e)
    {
        IniFiles.WriteInstrumentIni("Generic_Instrument_Settings", "resizeEnabled", lockInstrumentToolStripMenuItem.Checked.ToString());
        instrumentLocked = lockInstrumentToolStripMenuItem.Checked;
    }

    /// <summary>
    /// Because CheckOnClick flips Checked before this runs, Checked is the reverse of what
    /// applyBezelSetting left. With no ini value it reads true and the text picks the write: a
    /// visible bezel whose text reads "Show Outer Bezel" writes False, which hides it. With an ini
    /// value it reads false, so the last branch runs.
    /// </summary>
    private void toggleBezelToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The ini value is chosen from the menu text that applyBezelSetting set last time.
        // If no branch matches, the Instrument_Bezel section is written with null key and value.
        // applyBezelSetting then re-reads the result.
        if (toggleBezelToolStripMenuItem.Checked == true && toggleBezelToolStripMenuItem.Text == "Show Outer Bezel")
        {
            IniFiles.WriteInstrumentIni("Instrument_Bezel", "Bezel_is_On", false.ToString());
        }
        else if (toggleBezelToolStripMenuItem.Checked == true && toggleBezelToolStripMenuItem.Text == "Hide Outer Bezel")
        {
            IniFiles.WriteInstrumentIni("Instrument_Bezel", "Bezel_is_On", true.ToString());
        }
        else
        {
            //There is no ini value is set.
            IniFiles.WriteInstrumentIni("Instrument_Bezel", null, null);
        }
        applyBezelSetting();
    }

    /// <summary>
    /// Resets the size but does not write the ini. The next deactivation or zoom change saves 1.0.
    /// Reset Scale is disabled while the instrument is locked.
    /// </summary>
    private void resetScaleToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Z = 1.0;
        scaleInstrument(Z);
    }

    private void quitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Reads all six maps, updates the lamps using the power flag from the previous tick, and then
    /// sets the power flag. If the battery comes on during tick n, the lamps stay dark on tick n,
    /// and live values appear on tick n+1.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
        // Any exception from a read or a lamp update ends this tick early, so the power and
        // lighting updates after it are skipped until a later tick succeeds.
        try
        {
            //Read Instrument and Platform Memory Maps
            EnviroData.read();
            AcfSystemsData.read();
            AnnunciatorData.read();
            SwitchesData.read();
            EngineData.read();
            FailureData.read();
            //Do not run during a lamp test
            if (lampTestRunning == false)
            {   
                if (instrumentPowerOn == true)
                {
                    // These lamps take the raw map value. With the default bounds, a value of 1
                    // lights the lamp and 0 leaves it dark.
                    switchWindow2(SwitchesData.data.LandingLightsOn);
                    switchWindow3(AnnunciatorData.data.AutoPilotDisconnect);
                    switchWindow4(AnnunciatorData.data.AutoPilotTrimFail);
                    switchWindow8(AnnunciatorData.data.CabinDoorOpen);
                    switchWindow9(AnnunciatorData.data.LowFuel);
                    switchWindow10(AnnunciatorData.data.Inverter1Off);
                    switchWindow12(AnnunciatorData.data.Engine1Chip);
                    switchWindow13(FailureData.data.PitotTube1Blocked);
                    // Inverts the battery value, so 0 gives 1, which is lit, and 1 gives 0, which
                    // is dark. Because power also counts battery 2, this lamp can show while the
                    // panel runs on battery 2 alone.
                    switchWindow14(1f - AcfSystemsData.data.Battery1PowerOn);
                    switchWindow15(AnnunciatorData.data.Engine1GeneratorOff);
                    switchWindow16(FailureData.data.PitotTube2Blocked);
                    switchWindow17(AnnunciatorData.data.HydrPressure);
                    //Pressure Limit Switch
                    if (EngineData.data.TransOilPress > 0 && EngineData.data.TransOilPress < 1)
                        switchWindow18(0);
                    else
                        switchWindow18(zWindowOpen18);

                    //Temperature Limit Switch
                    if (EngineData.data.TransOilTemp > 0 && EngineData.data.TransOilTemp < 1)
                        switchWindow19(0);
                    else
                        switchWindow19(zWindowOpen19);

                    switchWindow20(AnnunciatorData.data.Engine1OilPressLow);
                    switchWindow22(AnnunciatorData.data.Engine1Fire);
                }
                else
                {
                    // Every switchWindow method already shows the closed state when unpowered, so
                    // passing the close bounds here darkens all 22 lamps either way.
                    switchWindow1(zWindowClose1);
                    switchWindow2(zWindowClose2);
                    switchWindow3(zWindowClose3);
                    switchWindow4(zWindowClose4);
                    switchWindow5(zWindowClose5);
                    switchWindow6(zWindowClose6);
                    switchWindow7(zWindowClose7);
                    switchWindow8(zWindowClose8);
                    switchWindow9(zWindowClose9);
                    switchWindow10(zWindowClose10);
                    switchWindow11(zWindowClose11);
                    switchWindow12(zWindowClose12);
                    switchWindow13(zWindowClose13);
                    switchWindow14(zWindowClose14);
                    switchWindow15(zWindowClose15);
                    switchWindow16(zWindowClose16);
                    switchWindow17(zWindowClose17);
                    switchWindow18(zWindowClose18);
                    switchWindow19(zWindowClose19);
                    switchWindow20(zWindowClose20);
                    switchWindow21(zWindowClose21);
                    switchWindow22(zWindowClose22);
                }
            }

            // Power is on when either battery value is above 0.
            setInstrumentPower(AcfSystemsData.data.Battery1PowerOn > 0 || AcfSystemsData.data.Battery2PowerOn > 0);

            //Day / Night Mode
            if (InstrumentSettings.instrumentLighting == "NightMode") 
            {
                // Only one group is updated, chosen by the lighting setting. For any other
                // setting, both night and gold groups stay as Load left them.
                nightMode.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
            else if (InstrumentSettings.instrumentLighting == "Gold350")
            {
                goldAs350.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
        }
        catch
        {
            //Do nothing if instrument does not yet have memory block open.
        }
    }

    /// <summary>
    /// The stored flag is read by every switchWindow method, by lampTest and by timerSolid.
    /// </summary>
    private void setInstrumentPower(bool onOff)
    {
        instrumentPowerOn = onOff;
    }

    /// <summary>
    /// Also fires when readSaveINI sets Checked, so Reset Scale starts disabled for an instrument
    /// restored as locked.
    /// </summary>
    private void lockInstrumentToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        resetScaleToolStripMenuItem.Enabled = !lockInstrumentToolStripMenuItem.Checked;
    }

    /// <summary>
    /// While lamp 3 is lit and powered, its closed rectangle is shown and hidden on alternate
    /// ticks, drawn over the open one, which makes the lamp flash.
    /// </summary>
    private void timerSolid_Tick(object sender, EventArgs e)
    {
        if (window3OpenRectangle.Visible && instrumentPowerOn)
        {
            window3ClosedRectangle.Visible = !window3ClosedRectangle.Visible;
        }
    }

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget Instrument_Widget;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem lockInstrumentToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toggleBezelToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem resetScaleToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
    /// <summary>
    /// Drives the data reads and lamp updates. Its interval is set in Load from
    /// InstrumentSettings.valueReadInterval.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Timer timerSolid;

    /// <summary>
    /// components holds the context menu and both designer timers, because they were built with it
    /// as container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the widget from an embedded resource stream and sets its base size to 808x120.
    /// KeyDown, MouseDown and MouseUp are wired to the same handlers on both the widget and the
    /// form. BackColor equals TransparencyKey, so parts of the form that are not drawn over show
    /// through to the desktop.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorPanelForm));
        this.Instrument_Widget = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.lockInstrumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toggleBezelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.resetScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.timerSolid = new System.Windows.Forms.Timer(this.components);
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // Instrument_Widget
        // 
        this.Instrument_Widget.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
        this.Instrument_Widget.ContextMenuStrip = this.contextMenuStrip1;
        this.Instrument_Widget.Cursor = System.Windows.Forms.Cursors.Default;
        this.Instrument_Widget.HideFocusRectangle = true;
        this.Instrument_Widget.InstrumentationStream = resources.GetString("Instrument_Widget.InstrumentationStream");
        this.Instrument_Widget.Location = new System.Drawing.Point(0, 0);
        this.Instrument_Widget.Maximum = 0D;
        this.Instrument_Widget.Minimum = 0D;
        this.Instrument_Widget.Name = "Instrument_Widget";
        this.Instrument_Widget.Size = new System.Drawing.Size(808, 120);
        this.Instrument_Widget.SliderName = "Slider1";
        this.Instrument_Widget.TabIndex = 1;
        this.Instrument_Widget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndicatorPanelForm_KeyDown);
        this.Instrument_Widget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IndicatorPanelForm_MouseDown);
        this.Instrument_Widget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorPanelForm_MouseUp);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockInstrumentToolStripMenuItem,
            this.toggleBezelToolStripMenuItem,
            this.toolStripSeparator1,
            this.resetScaleToolStripMenuItem,
            this.toolStripSeparator2,
            this.quitToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(186, 104);
        // 
        // lockInstrumentToolStripMenuItem
        // 
        this.lockInstrumentToolStripMenuItem.CheckOnClick = true;
        this.lockInstrumentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lockInstrumentToolStripMenuItem.Image")));
        this.lockInstrumentToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lockInstrumentToolStripMenuItem.Name = "lockInstrumentToolStripMenuItem";
        this.lockInstrumentToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.lockInstrumentToolStripMenuItem.Text = "Lock Instrument";
        this.lockInstrumentToolStripMenuItem.ToolTipText = "Lock the instrument position and size";
        this.lockInstrumentToolStripMenuItem.CheckedChanged += new System.EventHandler(this.lockInstrumentToolStripMenuItem_CheckedChanged);
        this.lockInstrumentToolStripMenuItem.Click += new System.EventHandler(this.lockInstrumentToolStripMenuItem_Click);
        // 
        // toggleBezelToolStripMenuItem
        // 
        this.toggleBezelToolStripMenuItem.CheckOnClick = true;
        this.toggleBezelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toggleBezelToolStripMenuItem.Image")));
        this.toggleBezelToolStripMenuItem.Name = "toggleBezelToolStripMenuItem";
        this.toggleBezelToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.toggleBezelToolStripMenuItem.Text = "Show Outer Bezel";
        this.toggleBezelToolStripMenuItem.Click += new System.EventHandler(this.toggleBezelToolStripMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
        // 
        // resetScaleToolStripMenuItem
        // 
        this.resetScaleToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetScaleToolStripMenuItem.Image")));
        this.resetScaleToolStripMenuItem.Name = "resetScaleToolStripMenuItem";
        this.resetScaleToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.resetScaleToolStripMenuItem.Text = "Reset Scale";
        this.resetScaleToolStripMenuItem.Click += new System.EventHandler(this.resetScaleToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
        // 
        // quitToolStripMenuItem
        // 
        this.quitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("quitToolStripMenuItem.Image")));
        this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
        this.quitToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.quitToolStripMenuItem.Text = "Quit";
        this.quitToolStripMenuItem.ToolTipText = "Close the instrument";
        this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
        // 
        // timer1
        // 
        this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
        // 
        // timerSolid
        // 
        this.timerSolid.Interval = 500;
        this.timerSolid.Tick += new System.EventHandler(this.timerSolid_Tick);
        // 
        // IndicatorPanelForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkSlateGray;
        this.ClientSize = new System.Drawing.Size(808, 120);
        this.ControlBox = false;
        this.Controls.Add(this.Instrument_Widget);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ForeColor = System.Drawing.SystemColors.ControlText;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "IndicatorPanelForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
        this.Deactivate += new System.EventHandler(this.IndicatorPanelForm_Deactivate);
        this.Load += new System.EventHandler(this.IndicatorPanelForm_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndicatorPanelForm_KeyDown);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IndicatorPanelForm_MouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorPanelForm_MouseUp);
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
