/*
 * Measures how long the user has been idle by comparing the system tick counter with the time of
 * the last input event reported by Windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarleRel.Helpers
{
    internal struct LASTINPUTINFO
    {
        public uint cbSize;

        public uint dwTime;
    }

    public enum RunningMode
    {
        RealTime,
        SleepMode,
        TimeScheduleMode
    }

    /// <summary>
    /// Milliseconds since the user's last keyboard or mouse input.
    /// </summary>
    public static class IdleTimeFinder
    {
        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        public static uint GetUserInactiveTime()
        {
            LASTINPUTINFO lastInput = new LASTINPUTINFO();
            lastInput.cbSize = (uint)Marshal.SizeOf(lastInput);
            GetLastInputInfo(ref lastInput);
            // Unsigned subtraction wraps, so the result stays correct when the counter rolls over:
            // with a tick of 5 and a dwTime of 4294967290, it yields 11 ms.
            return (uint)Environment.TickCount - lastInput.dwTime;
        }
    }
}
