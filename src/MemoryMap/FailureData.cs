/*
 * Two pitot blockage floats; in the tests they light windows 13 and 16.
 */
namespace MemoryMap
{
    public sealed class FailureData : DataBlock<FailureData.Fields>
    {
        public struct Fields
        {
            public float PitotTube1Blocked;
            public float PitotTube2Blocked;
        }
    }
}
