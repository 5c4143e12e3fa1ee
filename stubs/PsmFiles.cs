// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;
using System.IO;

namespace Sce.PlayStation.Core
{
    // Maps device paths to host folders and reads PNG sizes.
    internal static class PsmFiles
    {
        // "/Application/..." or "Application/..." -> <program folder>/Application/...
        // "/Documents/..." -> $PSM_DOCUMENTS/... (default <program folder>/Documents/...)
        public static string Resolve(string path)
        {
            string p = path.Replace('\\', '/');
            string rel = p.StartsWith("/") ? p.Substring(1) : p;
            if (rel == "Application" || rel.StartsWith("Application/"))
                return Path.Combine(AppContext.BaseDirectory, rel);
            if (p == "/Documents" || p.StartsWith("/Documents/"))
                return Path.Combine(DocumentsFolder, p.Substring("/Documents".Length).TrimStart('/'));
            return path;
        }

        public static string DocumentsFolder
        {
            get
            {
                string d = System.Environment.GetEnvironmentVariable("PSM_DOCUMENTS");
                return string.IsNullOrEmpty(d) ? Path.Combine(AppContext.BaseDirectory, "Documents") : d;
            }
        }

        // Resolves the path; throws FileNotFoundException when the file is missing, as on the device.
        public static string Require(string path)
        {
            string full = Resolve(path);
            if (!File.Exists(full))
                throw new FileNotFoundException("File not found: " + path, full);
            return full;
        }

        // Width and height from the PNG IHDR chunk (bytes 16-23, big-endian); 0x0 if not a PNG.
        public static void PngSize(string fullPath, out int width, out int height)
        {
            byte[] h = new byte[24];
            int n;
            using (FileStream fs = File.OpenRead(fullPath))
                n = fs.ReadAtLeast(h, 24, false);
            width = height = 0;
            if (n < 24 || h[1] != 'P' || h[2] != 'N' || h[3] != 'G')
                return;
            width = (h[16] << 24) | (h[17] << 16) | (h[18] << 8) | h[19];
            height = (h[20] << 24) | (h[21] << 16) | (h[22] << 8) | h[23];
        }
    }
}
