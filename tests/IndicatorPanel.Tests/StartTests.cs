/*
 * Checks what a start does with and without launcher arguments. It covers which ini file the panel
 * picks, the model elements, the Quit item and the context menu. It also checks the ini file rules
 * the panel relies on: missing values, replaced keys, case and section deletion.
 */
using System.IO;
using Utility;
using Xunit;

public class StartTests : Panel
{
    [Fact]
    public void WithoutArgumentsUsesTheDefaultIniAndOffersQuit()
    {
        using (IndicatorPanelForm form = Start())
        {
            // With no arguments, the ini file is DefaultInstrumentSettings.ini in the data folder.
            Assert.Equal(ApplicationSettings.dataFilePath + "DefaultInstrumentSettings.ini", ApplicationSettings.iniPathInstrument);
            foreach (string name in new[] { "DayVersion", "NightVersion", "GoldVersion", "BezelBounds" })
            {
                Assert.NotNull(Element(form, name));
            }
            for (int n = 1; n <= 22; n++)
            {
                Assert.NotNull(Element(form, "Window" + n + "Open"));
                Assert.NotNull(Element(form, "Window" + n + "Close"));
            }
            Assert.True(MenuItem(form, "Quit").Available);
        }
    }

    [Fact]
    public void FromTheLauncherUsesThePanelsIniHidesQuitAndLockedHasNoMenu()
    {
        // Names the panel does not use, such as host, port or screen, are passed over without
        // error.
        using (IndicatorPanelForm form = Start("panel=Overhead", "instrument=7", "lock=false", "bezel=true", "lighting=Gold350",
            "nightmode=true", "interval=50", "host=sim1", "port=4000", "screen=2", "other=1"))
        {
            // Panel Overhead and instrument 7 give InstrumentSettings_Overhead_7.ini.
            Assert.Equal(ApplicationSettings.dataFilePath + "InstrumentSettings_Overhead_7.ini", ApplicationSettings.iniPathInstrument);
            Assert.Equal("Gold350", InstrumentSettings.instrumentLighting);
            Assert.Equal(50, InstrumentSettings.valueReadInterval);
            // Started from the launcher, the panel hides its Quit item.
            Assert.False(MenuItem(form, "Quit").Available);
        }
        using (IndicatorPanelForm form = Start("panel=Overhead", "instrument=7", "lock=true", "a=1", "b=2", "c=3", "d=4", "e=5", "f=6", "g=7", "h=8"))
        {
            // With lock=true the widget has no context menu at all, and the extra arguments a to h
            // are ignored.
            Assert.Null(Widget(form).ContextMenuStrip);
        }
    }

    [Fact]
    public void IniFilesReadMissingAsNullDeleteASectionByNullKeyAndKeepValues()
    {
        ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "rules.ini";
        // The file does not exist yet, so the read gives null.
        Assert.Null(IniFiles.ReadInstrumentIni("Instrument_Scaling", "Zoom Scale"));
        IniFiles.WriteInstrumentIni("Instrument_Scaling", "Zoom Scale", "1.5");
        IniFiles.WriteInstrumentIni("Instrument_Bezel", "Bezel_is_On", "False");
        IniFiles.WriteInstrumentIni("Instrument_Scaling", "Zoom Scale", "2");
        Assert.True(File.Exists(ApplicationSettings.iniPathInstrument));
        // Writing an existing key replaced its line, so the value reads 2, not 1.5; section and
        // key match whatever their case.
        Assert.Equal("2", IniFiles.ReadInstrumentIni("instrument_scaling", "zoom scale"));
        Assert.Null(IniFiles.ReadInstrumentIni("Instrument_Scaling", "Location_X"));
        Assert.Null(IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "Zoom Scale"));

        // A null key deletes the whole Instrument_Scaling section and leaves Instrument_Bezel in
        // place.
        IniFiles.WriteInstrumentIni("Instrument_Scaling", null, null);
        Assert.Null(IniFiles.ReadInstrumentIni("Instrument_Scaling", "Zoom Scale"));
        Assert.Equal("False", IniFiles.ReadInstrumentIni("Instrument_Bezel", "Bezel_is_On"));
    }
}
