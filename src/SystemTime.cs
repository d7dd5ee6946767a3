/*
 * Holds one date and time as eight ushort fields, year first and milliseconds last.
 */
namespace Client.Pub.MainForm.Login
{
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
