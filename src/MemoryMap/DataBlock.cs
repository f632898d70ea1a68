using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace MemoryMap
{
    /// <summary>
    /// One of the simulator's data blocks, laid out as the struct T: a memory map backed by a file in
    /// the system temp folder that is named after the block, so that the simulator's bridge can write
    /// it from another process.
    /// </summary>
    public sealed class DataBlock<T> where T : struct
    {
        readonly string path;
        MemoryMappedFile map;
        MemoryMappedViewAccessor view;

        public DataBlock(string name)
        {
            path = Path.Combine(Path.GetTempPath(), name);
        }

        /// <summary>
        /// Opens the block, or creates it with every field at 0.
        /// </summary>
        public void openOrCreate()
        {
            FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (file.Length < Marshal.SizeOf(typeof(T)))
            {
                file.SetLength(Marshal.SizeOf(typeof(T)));
            }
            map = MemoryMappedFile.CreateFromFile(file, null, 0, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false);
        }

        public void initialize()
        {
            view = map.CreateViewAccessor(0, Marshal.SizeOf(typeof(T)), MemoryMappedFileAccess.Read);
        }

        public T read()
        {
            T data;
            view.Read(0, out data);
            return data;
        }
    }
}
