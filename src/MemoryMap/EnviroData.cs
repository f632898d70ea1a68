namespace MemoryMap
{
    public static class EnviroData
    {
        public struct Fields
        {
            public float IsDark;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("EnviroData");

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
