namespace MemoryMap
{
    public static class EngineData
    {
        public struct Fields
        {
            public float TransOilPress;
            public float TransOilTemp;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("EngineData");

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
