/*
 * Checks the panel's window handling: dragging and the lock, the position saved on deactivate,
 * zooming by numpad keys, the wheel and Reset Scale, the bezel toggle and Quit. It also checks
 * that the ini file carries these settings to the next start. Several tests start two panels in a
 * row over the same data folder, so the second Start sees what the first wrote.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using Xunit;

public class MoveAndMenuTests : Panel
{
    static readonly MouseEventArgs atLamp = new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0);

    [Fact]
    public void PressingALampDragsWhenUnlockedAndShowsNoWhenLocked()
    {
        using (IndicatorPanelForm form = Start())
        {
            Raise(Widget(form), "MouseDown", atLamp);
            // Unlocked, a press on the lamp sets the hand cursor for dragging.
            Assert.Equal(Cursors.Hand, Cursor.Current);
            MenuItem(form, "Lock Instrument").PerformClick();
            Raise(Widget(form), "MouseDown", atLamp);
            // Locked, the same press shows the No cursor instead.
            Assert.Equal(Cursors.No, Cursor.Current);
        }
    }

    [Fact]
    public void DeactivateSavesThePositionThatTheNextStartRestores()
    {
        using (IndicatorPanelForm form = Start())
        {
            form.Location = new Point(30, 40);
            // Deactivate writes the current location to the ini file, and the next Start reads it
            // back.
            Raise(form, "Deactivate", EventArgs.Empty);
        }
        using (IndicatorPanelForm form = Start())
        {
            Assert.Equal(new Point(30, 40), form.Location);
        }
    }

    [Fact]
    public void NumpadKeysAndTheWheelZoomAndTheNextStartRestoresIt()
    {
        using (IndicatorPanelForm form = Start())
        {
            Raise(Widget(form), "KeyDown", new KeyEventArgs(Keys.Add));
            // From the design size 808×120, one numpad plus gives 814×121; a wheel delta of 240
            // and a numpad minus then leave 820×122.
            Assert.Equal(new Size(814, 121), form.Size);
            Raise(Widget(form), "MouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 240));
            Raise(Widget(form), "KeyDown", new KeyEventArgs(Keys.Subtract));
            Assert.Equal(new Size(820, 122), form.Size);
        }
        using (IndicatorPanelForm form = Start())
        {
            // The zoom returns from the ini file at the next start.
            Assert.Equal(new Size(820, 122), form.Size);
        }
    }

    [Fact]
    public void LockIsSavedAtOnceStopsTheWheelDisablesResetScaleAndHoldsAtTheNextStart()
    {
        using (IndicatorPanelForm form = Start())
        {
            // The position is saved, as on any earlier run: the next start reads the lock only then.
            Raise(form, "Deactivate", EventArgs.Empty);
            MenuItem(form, "Lock Instrument").PerformClick();
            Assert.Equal("True", IniFiles.ReadInstrumentIni("Generic_Instrument_Settings", "resizeEnabled"));
            Assert.False(MenuItem(form, "Reset Scale").Enabled);
            Raise(Widget(form), "MouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            // Locked, a wheel notch of 120 leaves the design size 808×120 unchanged.
            Assert.Equal(new Size(808, 120), form.Size);
        }
        using (IndicatorPanelForm form = Start())
        {
            // The next start reads the saved lock and shows the menu item checked.
            Assert.True(((ToolStripMenuItem)MenuItem(form, "Lock Instrument")).Checked);
        }
    }

    [Fact]
    public void BezelToggleIsKeptInTheIniAndHoldsAtTheNextStart()
    {
        using (IndicatorPanelForm form = Start())
        {
            // Show Outer Bezel is on by default, so this click hides DayVersion and writes
            // Bezel_is_On=False.
            MenuItem(form, "Show Outer Bezel").PerformClick();
            Assert.False(Element(form, "DayVersion").Visible);
            Assert.Equal("False", IniFiles.ReadInstrumentIni("Instrument_Bezel", "Bezel_is_On"));
        }
        using (IndicatorPanelForm form = Start())
        {
            Assert.False(Element(form, "DayVersion").Visible);
            MenuItem(form, "Show Outer Bezel").PerformClick();
            Assert.True(Element(form, "DayVersion").Visible);
            // Turning the bezel back on leaves no Bezel_is_On value in the ini, so the read gives
            // null rather than "True".
            Assert.Null(IniFiles.ReadInstrumentIni("Instrument_Bezel", "Bezel_is_On"));
        }
    }

    [Fact]
    public void ResetScaleReturnsToTheDesignSize()
    {
        using (IndicatorPanelForm form = Start())
        {
            Raise(Widget(form), "KeyDown", new KeyEventArgs(Keys.Add));
            MenuItem(form, "Reset Scale").PerformClick();
            // Reset Scale brings the zoomed 814×121 back to 808×120.
            Assert.Equal(new Size(808, 120), form.Size);
        }
    }

    [Fact]
    public void QuitClosesThePanel()
    {
        IndicatorPanelForm form = Start();
        MenuItem(form, "Quit").PerformClick();
        // Quit disposes the form, which is why this test does not wrap it in using.
        Assert.True(form.IsDisposed);
    }
}
