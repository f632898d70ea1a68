/*
 * Two transmission oil floats; at 0 both, windows 18 and 19 light.
 */
namespace MemoryMap
{
    public sealed class EngineData : DataBlock<EngineData.Fields>
    {
        public struct Fields
        {
            public float TransOilPress;
            public float TransOilTemp;
        }
    }
}
