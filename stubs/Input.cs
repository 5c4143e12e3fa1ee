// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.Core.Input
{
    public enum TouchStatus { None, Down, Move, Up, Canceled }

    public struct TouchData
    {
        public float X, Y;     // -0.5 .. 0.5, 0 = screen centre
        public int ID;
        public TouchStatus Status;
    }

    // Replays a touch script: one touch a line, "FRAME STATUS X Y [ID]" (X, Y in pixels of the
    // 960x544 screen). GetData returns the lines whose FRAME equals GraphicsContext.FrameCount.
    public static class Touch
    {
        static List<KeyValuePair<int, TouchData>> script;

        // Replaces the script (same format as the PSM_TOUCH_SCRIPT file); null or "" clears it.
        public static void LoadScript(string text)
        {
            var list = new List<KeyValuePair<int, TouchData>>();
            string[] lines = (text ?? "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 4 || f.Length > 5)
                    throw new FormatException("touch script line " + (i + 1) + ": expected FRAME STATUS X Y [ID]: " + line);
                TouchData t = new TouchData();
                t.Status = Enum.Parse<TouchStatus>(f[1], true);
                t.X = float.Parse(f[2], CultureInfo.InvariantCulture) / 960f - 0.5f;
                t.Y = float.Parse(f[3], CultureInfo.InvariantCulture) / 544f - 0.5f;
                t.ID = f.Length == 5 ? int.Parse(f[4], CultureInfo.InvariantCulture) : 0;
                list.Add(new KeyValuePair<int, TouchData>(int.Parse(f[0], CultureInfo.InvariantCulture), t));
            }
            script = list;
        }

        public static List<TouchData> GetData(int deviceIndex)
        {
            if (script == null)
            {
                string file = System.Environment.GetEnvironmentVariable("PSM_TOUCH_SCRIPT");
                LoadScript(string.IsNullOrEmpty(file) ? null : File.ReadAllText(file));
            }
            var result = new List<TouchData>();
            foreach (var entry in script)
                if (entry.Key == GraphicsContext.FrameCount)
                    result.Add(entry.Value);
            return result;
        }
    }
}
