using System.Windows.Forms;

namespace GarleRel.Helpers
{
    /// <summary>
    /// Set cbSize to the struct size before passing it; dwTime is a tick count.
    /// </summary>
    internal struct LASTINPUTINFO
    {
        public uint cbSize;

        public uint dwTime;
    }

    /// <summary>
    /// Order sets the values 0, 1, 2, which match UserSettings.RunningMode integers.
    /// </summary>
    public enum RunningMode
    {
        RealTime,
        SleepMode,
        TimeScheduleMode
    }
}
