using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace MemoryMap
{
    /// <summary>
    /// One of the simulator's data blocks, laid out as the struct T that the block class declares: a
    /// memory map backed by a file in the system temp folder that is named after the block class, so
    /// that the simulator's bridge can write it from another process.
    /// </summary>
    public abstract class DataBlock<T> where T : struct
    {
        public static T data;
        static MemoryMappedFile map;
        static MemoryMappedViewAccessor view;

        /// <summary>
        /// Opens the block, or creates it with every field at 0.
        /// </summary>
        public static void openOrCreate()
        {
            string path = Path.Combine(Path.GetTempPath(), typeof(T).DeclaringType.Name);
            FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (file.Length < Marshal.SizeOf(typeof(T)))
            {
                file.SetLength(Marshal.SizeOf(typeof(T)));
            }
            map = MemoryMappedFile.CreateFromFile(file, null, 0, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false);
        }

        public static void initialize()
        {
            view = map.CreateViewAccessor(0, Marshal.SizeOf(typeof(T)), MemoryMappedFileAccess.Read);
        }

        public static void read()
        {
            view.Read(0, out data);
        }
    }
}
