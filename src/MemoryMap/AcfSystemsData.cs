namespace MemoryMap
{
    public static class AcfSystemsData
    {
        public struct Fields
        {
            public float Battery1PowerOn;
            public float Battery2PowerOn;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("AcfSystemsData");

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
