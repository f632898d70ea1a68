namespace MemoryMap
{
    public static class SwitchesData
    {
        public struct Fields
        {
            public float LandingLightsOn;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("SwitchesData");

        public static void openOrCreate()
        {
            block.openOrCreate();
        }

        public static void initialize()
        {
            block.initialize();
        }

        public static void read()
        {
            data = block.read();
        }
    }
}
