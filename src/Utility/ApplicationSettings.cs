using System;

namespace Utility
{
    /// <summary>
    /// Where the panel keeps its ini files.
    /// </summary>
    public static class ApplicationSettings
    {
        /// <summary>
        /// The data folder: the program's own folder, ending in a separator.
        /// </summary>
        public static string dataFilePath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The ini file of this instrument, chosen at start from dataFilePath.
        /// </summary>
        public static string iniPathInstrument;
    }
}
