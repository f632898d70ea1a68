/*
 * One float, LandingLightsOn; set to 1, it lights window 2.
 */
namespace MemoryMap
{
    public sealed class SwitchesData : DataBlock<SwitchesData.Fields>
    {
        public struct Fields
        {
            public float LandingLightsOn;
        }
    }
}
