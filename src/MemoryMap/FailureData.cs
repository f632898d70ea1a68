namespace MemoryMap
{
    public static class FailureData
    {
        public struct Fields
        {
            public float PitotTube1Blocked;
            public float PitotTube2Blocked;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("FailureData");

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
