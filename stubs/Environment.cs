// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;
using System.IO;

namespace Sce.PlayStation.Core.Environment
{
    // The save buffer lives in <Documents folder>/persistent.dat (see PSM_DOCUMENTS).
    public static class PersistentMemory
    {
        const int Size = 1024;

        static string FilePath { get { return Path.Combine(PsmFiles.DocumentsFolder, "persistent.dat"); } }

        // Always Size bytes; all zeros when there is no file.
        public static byte[] Read()
        {
            byte[] data = new byte[Size];
            if (File.Exists(FilePath))
            {
                byte[] stored = File.ReadAllBytes(FilePath);
                Array.Copy(stored, data, Math.Min(stored.Length, Size));
            }
            return data;
        }

        public static void Write(byte[] data)
        {
            byte[] buffer = new byte[Size];
            Array.Copy(data, buffer, Math.Min(data.Length, Size));
            Directory.CreateDirectory(PsmFiles.DocumentsFolder);
            File.WriteAllBytes(FilePath, buffer);
        }
    }

    public static class SystemEvents
    {
        public static void CheckEvents() { }
    }
}
