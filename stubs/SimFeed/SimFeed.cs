// Stand-in for the simulator's data bridge: writes the fields named on the command line into the data
// blocks that the panel reads, creating the blocks where needed, laid out as the panel's MemoryMap
// structs. The blocks are files in the system temp folder, named after the block, as the panel maps them.
//   mono SimFeed.exe AcfSystemsData.Battery1PowerOn=1 AnnunciatorData.Engine1Fire=1
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

public static class SimFeed
{
    public static int Main(string[] args)
    {
        int status = 0;
        foreach (string arg in args)
        {
            string[] setting = arg.Split('=');
            string[] names = setting[0].Split('.');
            Type block = typeof(MemoryMap.EnviroData).Assembly.GetType("MemoryMap." + names[0]);
            Type layout = block == null ? null : block.GetNestedType("Fields");
            FieldInfo field = layout == null || names.Length != 2 ? null : layout.GetField(names[1]);
            float value;
            if (field == null || setting.Length != 2 || !float.TryParse(setting[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Console.Error.WriteLine("SimFeed: no such block field or value, not written: " + arg);
                status = 1;
                continue;
            }
            using (FileStream file = new FileStream(Path.Combine(Path.GetTempPath(), names[0]), FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
            {
                if (file.Length < Marshal.SizeOf(layout))
                {
                    file.SetLength(Marshal.SizeOf(layout));
                }
                file.Position = Marshal.OffsetOf(layout, field.Name).ToInt64();
                file.Write(BitConverter.GetBytes(value), 0, 4);
            }
        }
        return status;
    }
}
