/*
 * Copies the launcher's name=value arguments into the matching InstrumentSettings fields; a name
 * it does not know leaves every setting unchanged.
 */
namespace Utility
{
    public static class StartUp
    {
        /// <summary>
        /// Reads the panel launcher's name=value arguments (args[0] is the program) into
        /// InstrumentSettings. The launcher passes the same set to every instrument, so other names are
        /// passed over.
        /// </summary>
        public static void parseCommandLine(string[] args)
        {
            for (int i = 1; i < args.Length; i++)
            {
                // The split is at the first '=', so a value may hold '=' itself: "panel=a=b" sets
                // panelName to "a=b".
                int split = args[i].IndexOf('=');
                if (split < 0)
                {
                    continue;
                }
                string value = args[i].Substring(split + 1);
                // Names match case-sensitively, so "Panel=x" falls through the switch and changes
                // nothing.
                switch (args[i].Substring(0, split))
                {
                    case "panel":
                        InstrumentSettings.panelName = value;
                        break;
                    case "instrument":
                        InstrumentSettings.instrumentNumber = value;
                        break;
                    case "lock":
                        // bool.Parse takes "true" or "false" in any case and throws
                        // FormatException on anything else, which ends the loop with the earlier
                        // arguments already applied.
                        InstrumentSettings.lockInstrument = bool.Parse(value);
                        break;
                    case "bezel":
                        InstrumentSettings.showBezel = bool.Parse(value);
                        break;
                    case "lighting":
                        InstrumentSettings.instrumentLighting = value;
                        break;
                    case "nightmode":
                        InstrumentSettings.enableNightMode = bool.Parse(value);
                        break;
                    case "interval":
                        // int.Parse throws on a non-number; "interval=50" gives 50 ms between data
                        // block reads.
                        InstrumentSettings.valueReadInterval = int.Parse(value);
                        break;
                }
            }
        }
    }
}
