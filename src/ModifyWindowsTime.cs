using System;
using System.Runtime.InteropServices;

namespace Client.Pub.MainForm.Login
{
    public class ModifyWindowsTime
    {
        /** 
         * 修改Windows时间方法
         * params NewTime 新时间
         */
        public static void Modify(DateTime? NewTime)
        {
            // A null input converts to DateTime.MinValue.
            DateTime dtm_NewTime = Convert.ToDateTime(NewTime);
            SystemTime st_NewTime = new SystemTime();

            st_NewTime.wYear = Convert.ToUInt16(dtm_NewTime.Year);
            st_NewTime.wMonth = Convert.ToUInt16(dtm_NewTime.Month);

            // The input is taken as UTC+8 and SetSystemTime expects UTC, so 8 hours are
            // subtracted. For example, 05:30 gives -3, which becomes 21:30 on the previous day;
            // on the 1st of a month that is the last day of the previous month (and year).
            int NewHour = dtm_NewTime.Hour - 8;
            if (NewHour < 0)
            {
                NewHour += 24;
                // DateTime.MinValue (a null input) has no previous day and is kept as it is.
                DateTime dtm_PrevDay = dtm_NewTime.Date == DateTime.MinValue ? dtm_NewTime : dtm_NewTime.AddDays(-1);
                st_NewTime.wYear = Convert.ToUInt16(dtm_PrevDay.Year);
                st_NewTime.wMonth = Convert.ToUInt16(dtm_PrevDay.Month);
                st_NewTime.wDay = Convert.ToUInt16(dtm_PrevDay.Day);
                // Steps the weekday back by one with wrap-around: Sunday (0) becomes Saturday (6).
                st_NewTime.wDayOfWeek = Convert.ToUInt16(((int)dtm_NewTime.DayOfWeek + 6) % 7);
            }
            else
            {
                st_NewTime.wDay = Convert.ToUInt16(dtm_NewTime.Day);
                st_NewTime.wDayOfWeek = Convert.ToUInt16(dtm_NewTime.DayOfWeek);
            }

            st_NewTime.wHour = Convert.ToUInt16(NewHour);
            st_NewTime.wMinute = Convert.ToUInt16(dtm_NewTime.Minute);
            st_NewTime.wSecond = Convert.ToUInt16(dtm_NewTime.Second);
            st_NewTime.wMiliseconds = Convert.ToUInt16(dtm_NewTime.Millisecond);
            try
            {
                // The returned bool is ignored, and any exception is swallowed, so the caller
                // never learns whether the clock changed.
                Win32.SetSystemTime(ref st_NewTime);
            }
            catch { }
        }
    }
    public class Win32
    {
        /// <summary>
        /// 修改系统的时间
        /// </summary>
        /// <param name="SysTime">SystemTime传入参数</param>
        /// <returns>布尔变量表示设置成功与否</returns>
        [DllImport("Kernel32.dll ")]
        public static extern bool SetSystemTime(ref SystemTime SysTime);
        /// <summary>
        /// 获取系统的时间
        /// </summary>
        /// <param name="SysTime">SystemTime传入参数</param>
        [DllImport("Kernel32.dll ")]
        public static extern void GetSystemTime(ref SystemTime SysTime);
    }
}
