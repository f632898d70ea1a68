namespace Utility
{
    /// <summary>
    /// The instrument's start settings; the panel launcher sets them through StartUp.parseCommandLine.
    /// </summary>
    public static class InstrumentSettings
    {
        public static string panelName;
        public static string instrumentNumber;
        public static bool lockInstrument;
        /// <summary>
        /// Nothing sets this: an unlicensed panel hides its instrument 10 minutes after start.
        /// </summary>
        public static bool instrumentLicensed;
        public static bool showBezel = true;
        /// <summary>
        /// How often the data blocks are read, in milliseconds.
        /// </summary>
        public static int valueReadInterval = 100;
        /// <summary>
        /// "NightMode" or "Gold350": the overlay shown while the simulator reports dark.
        /// </summary>
        public static string instrumentLighting = "NightMode";
        public static bool enableNightMode = true;
    }
}
