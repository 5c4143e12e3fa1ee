/*
 * Measures short intervals. A stopwatch starts when the object is built, GetTimeStamp records its
 * current tick count, and GetElapsedMSFromTicks later turns the difference from that recorded
 * count into milliseconds.
 */
using System.Diagnostics;

namespace PSM_Pygmy_Lib
{
    public class BELVEVEXPerformance
    {
        public Stopwatch mpStopWatch;

        public int miTemp1 = 0;
        public int miTemp2 = 0;
        public int miTemp3 = 0;
        public int miTemp4 = 0;
        public int miTemp5 = 0;

        public int miTemp1R = 0;
        public int miTemp2R = 0;
        public int miTemp3R = 0;
        public int miTemp4R = 0;
        public int miTemp5R = 0;

        public BELVEVEXPerformance()
        {
            mpStopWatch = new Stopwatch();
            mpStopWatch.Start();
        }

        public int GetTimeStamp()
        {
            return (int)mpStopWatch.ElapsedTicks;
        }

        public float GetElapsedMSFromTicks(int iTicks)
        {
            int iTimeNow = (int)mpStopWatch.ElapsedTicks;
            int iElapsedTicks = iTimeNow - iTicks;

            // Ticks divided by Stopwatch.Frequency give seconds. For example, with a frequency of
            // 1,000,000 per second, 2,500 ticks give 0.0025 s, which becomes 2.5 ms below.
            float fElapsedSeconds = (float)iElapsedTicks / (float)Stopwatch.Frequency;
            float fElapsedMS = fElapsedSeconds * 1000.0f;

            return fElapsedMS;
        }
    }
}
