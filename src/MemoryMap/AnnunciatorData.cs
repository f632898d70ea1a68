/*
 * Layout of the AnnunciatorData block: ten floats, one per warning lamp. In the tests, each field
 * set to 1 lights its own window while a battery powers the panel.
 */
namespace MemoryMap
{
    public sealed class AnnunciatorData : DataBlock<AnnunciatorData.Fields>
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
    }
}
