namespace MemoryMap
{
    public static class AnnunciatorData
    {
        public struct Fields
        {
            public float AutoPilotDisconnect;
            public float AutoPilotTrimFail;
            public float CabinDoorOpen;
            public float LowFuel;
            public float Inverter1Off;
            public float Engine1Chip;
            public float Engine1GeneratorOff;
            public float HydrPressure;
            public float Engine1OilPressLow;
            public float Engine1Fire;
        }

        public static Fields data;
        static readonly DataBlock<Fields> block = new DataBlock<Fields>("AnnunciatorData");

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
