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
            DateTime dtmm_NewTime = Convert.ToDateTime(NewTime);
            SystemTime lstt_NewTimes = new SystemTime();

            lstt_NewTimes.wYear = Convert.ToUInt16(dtmm_NewTime.Year);
            lstt_NewTimes.wMonth = Convert.ToUInt16(dtmm_NewTime.Month);

            // The input is taken as UTC+8 and SetSystemTime expects UTC, so 8 hours are
            // subtracted. For example, 05:30 gives -3, which becomes 21:30 on the previous day;
            // on the 1st of a month that is the last day of the previous month (and year).
            int NewHour = dtmm_NewTime.Hour - 8;
            if (NewHour < 0)
            {
                NewHour += 24;
                // DateTime.MinValue (a null input) has no previous day and is kept as it is.
                DateTime dtmm_PrevDay = dtmm_NewTime.Date == DateTime.MinValue ? dtmm_NewTime : dtmm_NewTime.AddDays(-1);
                lstt_NewTimes.wYear = Convert.ToUInt16(dtmm_PrevDay.Year);
                lstt_NewTimes.wMonth = Convert.ToUInt16(dtmm_PrevDay.Month);
                lstt_NewTimes.wDay = Convert.ToUInt16(dtmm_PrevDay.Day);
                // Steps the weekday back by one with wrap-around: Sunday (0) becomes Saturday (6).
                lstt_NewTimes.wDayOfWeek = Convert.ToUInt16(((int)dtmm_NewTime.DayOfWeek + 6) % 7);
            }
            else
            {
                lstt_NewTimes.wDay = Convert.ToUInt16(dtmm_NewTime.Day);
                lstt_NewTimes.wDayOfWeek = Convert.ToUInt16(dtmm_NewTime.DayOfWeek);
            }

            lstt_NewTimes.wHour = Convert.ToUInt16(NewHour);
            lstt_NewTimes.wMinute = Convert.ToUInt16(dtmm_NewTime.Minute);
            lstt_NewTimes.wSecond = Convert.ToUInt16(dtmm_NewTime.Second);
            lstt_NewTimes.wMiliseconds = Convert.ToUInt16(dtmm_NewTime.Millisecond);
            try
            {
                // The returned bool is ignored, and any exception is swallowed, so the caller
                // never learns whether the clock changed.
                Win32.SetSystemTime(ref lstt_NewTimes);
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
