// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;
using System.Collections.Generic;
using System.IO;

namespace Sce.PlayStation.Core.Audio
{
    public enum SoundStatus { Playing, Stopped }
    public enum BgmStatus { Stop, Play, Pause }

    // Plays nothing: each Play prints a line and records the file name in Sound.Played / Bgm.Played.
    public class Sound : IDisposable
    {
        public static readonly List<string> Played = new List<string>();

        readonly string name;

        public Sound(string path) { name = Path.GetFileName(PsmFiles.Require(path)); }

        public SoundPlayer CreatePlayer() { return new SoundPlayer(name); }
        public void Dispose() { }
    }

    public class SoundPlayer : IDisposable
    {
        readonly string name;

        internal SoundPlayer(string name) { this.name = name; }

        public float Volume { get; set; } = 1f;
        public float PlaybackRate { get; set; } = 1f;
        public SoundStatus Status { get; private set; } = SoundStatus.Stopped;

        /// <summary>
        /// In this stub Play makes no sound, and Status stays Playing until Stop or Dispose, while
        /// a real player returns to Stopped once the sound ends.
        /// </summary>
        public void Play()
        {
            Status = SoundStatus.Playing;
            Console.WriteLine("[sound] play " + name);
            lock (Sound.Played) Sound.Played.Add(name);
        }

        public void Stop() { Status = SoundStatus.Stopped; }
        public void Dispose() { Status = SoundStatus.Stopped; }
    }

    public class Bgm : IDisposable
    {
        public static readonly List<string> Played = new List<string>();

        readonly string name;

        public Bgm(string path) { name = Path.GetFileName(PsmFiles.Require(path)); }

        public BgmPlayer CreatePlayer() { return new BgmPlayer(name); }
        public void Dispose() { }
    }

    public class BgmPlayer : IDisposable
    {
        readonly string name;

        internal BgmPlayer(string name) { this.name = name; }

        public float Volume { get; set; } = 1f;
        public bool Loop { get; set; }
        public BgmStatus Status { get; private set; } = BgmStatus.Stop;

        /// <summary>
        /// Loop is stored but never read here, and Status stays Play until Stop or Dispose, whereas
        /// the real player stops at the end unless Loop is set.
        /// </summary>
        public void Play()
        {
            Status = BgmStatus.Play;
            Console.WriteLine("[music] play " + name);
            lock (Bgm.Played) Bgm.Played.Add(name);
        }

        public void Stop() { Status = BgmStatus.Stop; }
        public void Resume() { if (Status == BgmStatus.Pause) Status = BgmStatus.Play; }
        public void Dispose() { Status = BgmStatus.Stop; }
    }
}
