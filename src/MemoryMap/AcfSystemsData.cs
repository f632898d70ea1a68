/*
 * Layout of the AcfSystemsData block: two battery floats; either at 1 powers the panel.
 */
namespace MemoryMap
{
    public sealed class AcfSystemsData : DataBlock<AcfSystemsData.Fields>
    {
        public struct Fields
        {
            public float Battery1PowerOn;
            public float Battery2PowerOn;
        }
    }
}
