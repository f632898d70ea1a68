/*
 * One float, IsDark; set to 1, it shows the night overlay.
 */
namespace MemoryMap
{
    public sealed class EnviroData : DataBlock<EnviroData.Fields>
    {
        public struct Fields
        {
            public float IsDark;
        }
    }
}
