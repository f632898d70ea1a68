/*
 * Drives the panel through its data blocks with SimFeed and checks which lamp windows light. The
 * tests cover each annunciator field against its window, battery power, the blinking of window 3,
 * the lamp test button and the night overlays. Each test starts a fresh panel and writes fields as
 * the bridge would. It then reads the Visible flag of the WindowNOpen elements.
 */
using System.Linq;
using System.Windows.Forms;
using Utility;
using Xunit;

public class DataTests : Panel
{
    [Theory]
    [InlineData("SwitchesData.LandingLightsOn", 2)]
    [InlineData("AnnunciatorData.AutoPilotDisconnect", 3)]
    [InlineData("AnnunciatorData.AutoPilotTrimFail", 4)]
    [InlineData("AnnunciatorData.CabinDoorOpen", 8)]
    [InlineData("AnnunciatorData.LowFuel", 9)]
    [InlineData("AnnunciatorData.Inverter1Off", 10)]
    [InlineData("AnnunciatorData.Engine1Chip", 12)]
    [InlineData("FailureData.PitotTube1Blocked", 13)]
    [InlineData("AnnunciatorData.Engine1GeneratorOff", 15)]
    [InlineData("FailureData.PitotTube2Blocked", 16)]
    [InlineData("AnnunciatorData.HydrPressure", 17)]
    [InlineData("AnnunciatorData.Engine1OilPressLow", 20)]
    [InlineData("AnnunciatorData.Engine1Fire", 22)]
    public void EachLampFollowsItsFieldWhilePowered(string field, int window)
    {
        using (IndicatorPanelForm form = Start())
        {
            Feed("AcfSystemsData.Battery1PowerOn=1", field + "=1");
            // The limit switches light windows 18 and 19 outside their normal range.
            Assert.Equal(new[] { window, 18, 19 }.OrderBy(n => n), LitWindows(form));
            // Setting both transmission oil fields to 0.5 brings them inside range, so once the
            // lamp's field is cleared no window stays lit, though battery 1 is still on.
            Feed(field + "=0", "EngineData.TransOilPress=0.5", "EngineData.TransOilTemp=0.5");
            Assert.Empty(LitWindows(form));
        }
    }

    [Fact]
    public void EitherBatteryPowersThePanelAndNoneDarkensIt()
    {
        using (IndicatorPanelForm form = Start())
        {
            Feed("AcfSystemsData.Battery2PowerOn=1", "AnnunciatorData.Engine1Fire=1");
            // Battery 1 off lights window 14.
            Assert.Equal(new[] { 14, 18, 19, 22 }, LitWindows(form));
            // With both batteries off the panel goes dark, though Engine1Fire is still 1 and the
            // oil fields still 0.
            Feed("AcfSystemsData.Battery2PowerOn=0");
            Assert.Empty(LitWindows(form));
        }
    }

    [Fact]
    public void Window3BlinksWhileLit()
    {
        using (IndicatorPanelForm form = Start())
        {
            Feed("AcfSystemsData.Battery1PowerOn=1", "AnnunciatorData.AutoPilotDisconnect=1");
            bool shownDark = false, shownLit = false;
            // 150 steps of 10 ms span about 1.5 s, which the test expects to cover both phases of
            // the blink.
            for (int i = 0; i < 150; i++)
            {
                Run(10);
                // Window3Open stays visible the whole time; the blink shows Window3Close in one
                // phase and hides it in the other.
                Assert.True(Element(form, "Window3Open").Visible);
                shownDark |= Element(form, "Window3Close").Visible;
                shownLit |= !Element(form, "Window3Close").Visible;
            }
            Assert.True(shownDark && shownLit);
        }
    }

    [Fact]
    public void PressingTheTestButtonLightsEveryLampUntilReleasedWhilePowered()
    {
        using (IndicatorPanelForm form = Start())
        {
            // A left press at (760, 60) in widget coordinates, at the starting scale, lands on the
            // test button.
            MouseEventArgs atTestButton = new MouseEventArgs(MouseButtons.Left, 1, 760, 60, 0);
            Raise(Widget(form), "MouseDown", atTestButton);
            Run(300);
            // Without battery power, holding the button for 300 ms lights nothing.
            Assert.Empty(LitWindows(form));
            Raise(Widget(form), "MouseUp", atTestButton);

            Feed("AcfSystemsData.Battery1PowerOn=1");
            Raise(Widget(form), "MouseDown", atTestButton);
            // This writes an unchanged field only to let the timers run two data ticks while the
            // button is held.
            Feed("AcfSystemsData.Battery1PowerOn=1");
            // All 22 windows light while the button is held.
            Assert.Equal(22, LitWindows(form).Length);
            Raise(Widget(form), "MouseUp", atTestButton);
            Feed("AcfSystemsData.Battery1PowerOn=1");
            // After release, only the limit lamps 18 and 19 remain, since the oil fields are 0.
            Assert.Equal(new[] { 18, 19 }, LitWindows(form));
        }
    }

    [Theory]
    [InlineData("NightMode", true, "NightVersion")]
    [InlineData("Gold350", true, "GoldVersion")]
    [InlineData("NightMode", false, null)]
    public void NightLightingShowsWhileDark(string lighting, bool nightMode, string shown)
    {
        // These are set after the base constructor has reset every setting to its default, and
        // before the panel starts.
        InstrumentSettings.instrumentLighting = lighting;
        InstrumentSettings.enableNightMode = nightMode;
        using (IndicatorPanelForm form = Start())
        {
            Feed("EnviroData.IsDark=1");
            Assert.Equal(shown == "NightVersion", Element(form, "NightVersion").Visible);
            Assert.Equal(shown == "GoldVersion", Element(form, "GoldVersion").Visible);
            // Daylight hides both overlays in every case.
            Feed("EnviroData.IsDark=0");
            Assert.False(Element(form, "NightVersion").Visible || Element(form, "GoldVersion").Visible);
        }
    }
}
