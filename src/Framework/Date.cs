/*
 * Static helpers for month calendars, short times and yyyy/MM/dd dates, all working on
 * slash-separated strings. Month helpers append "/01" to a year-month string and parse it, and
 * time helpers split on ':'. The add helpers parse a string date, shift it and return the result.
 * Parsing uses the current culture, while formatting always writes '/'.
 */
using System;
using System.Windows.Forms;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 日期操作
	/// </summary>
    public class Date
    {
        /// <summary>
        /// 取得某天是本年的第几周
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static int GetWeekOfYear(DateTime dt)
        {
            // Week numbering follows the current culture's week rule and first weekday, so the
            // same date can get different numbers under different regional settings.
            return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt,
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule,
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
        }

        public static DayOfWeek GetWeekOfFirst(string DateYM)
        {
            // Adding "/01" to the year-month string gives the first of that month. DateTime.Parse
            // throws FormatException if the result can't be read in the current culture.
            string DateYMD = DateYM + "/01";
            return DateTime.Parse(DateYMD).DayOfWeek;
        }

        public static int GetMonthDays(string DateYM)
        {
            string DateYMD = DateYM + "/01";
            DateTime nd = DateTime.Parse(DateYMD);
            return System.DateTime.DaysInMonth(nd.Year, nd.Month);
        }

        /// <summary>
        /// 在日历上，取得本月的第一天和最后一天 
        /// </summary>
        public static STDate GetYMDate(string DateYM)
        {
            STDate tmpS;
            tmpS = new STDate();

            string DateYMD = DateYM + "/01";
            DateTime nd = DateTime.Parse(DateYMD);
            int YMD = System.DateTime.DaysInMonth(nd.Year, nd.Month);

            // The text fields reuse the caller's DateYM verbatim, so its format carries into
            // First_YMD and End_YMD.
            tmpS.Date_YM = DateYM;
            tmpS.First_YMD = DateYMD;
            // The day count is always 28 to 31, so a 30-day month ends with "/30" and the "00"
            // format never pads.
            tmpS.End_YMD = DateYM + "/" + YMD.ToString("00");
            tmpS.Week_First = nd.DayOfWeek;
            tmpS.YM_Days = YMD;
            return tmpS;
        }

        /// <summary>
        /// 取得短时间
        /// </summary>
        /// <returns></returns>
        public static string GetTimeShort()
        {
            return GetTimeShort(DateTime.Now);
        }      

        /// <summary>
        /// 取得短时间
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public static string GetTimeShort(DateTime de)
        {
            // HH is the 24-hour clock, so a quarter past two in the afternoon becomes 14:15.
            return de.ToString("HH:mm");
        }

        /// <summary>
        /// 取得日期
        /// </summary>
        /// <returns></returns>
        public static string GetDate()
        {
            return GetDate(DateTime.Now);
        }

        /// <summary>
        /// 取得日期
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public static string GetDate(DateTime de)
        {
            string rVal = "";
            string Year, Mon, Day;
            Year = de.Year.ToString();
            Mon = de.Month.ToString();
            Day = de.Day.ToString();

            // Month and day are padded by hand, so month 3 gives "03". Building the string this
            // way keeps '/' whatever the culture's date separator is.
            if (Mon.Length == 1)
            {
                Mon = "0" + Mon;
            }
            if (Day.Length == 1)
            {
                Day = "0" + Day;
            }
            rVal = Year + "/" + Mon + "/" + Day;
            return rVal;
        }

        /// <summary>
        /// 转换共通日期格式
        /// </summary>
        /// <param name="date">日期格式：yyyy/mm/dd</param>
        /// <param name="time">时间格式：hh:mm:ss or hh:mm</param>
        /// <returns></returns>
        public static DateTime ConvertDataTime(string date, string time)
        {
            DateTime tmpDt = DateTime.Now;
            // The date needs at least three parts and the time at least two, or indexing throws
            // IndexOutOfRangeException. Non-numeric parts make Convert.ToInt16 throw, and
            // impossible values such as month 13 make the DateTime constructor throw.
            string[] dte = date.Split('/');
            string[] tme = time.Split(':');
            // With three or more time parts the third is used as seconds; "08:30" has two parts
            // and gets 0 seconds.
            if (tme.Length > 2)
            {
                tmpDt = new DateTime(Convert.ToInt16(dte[0]), Convert.ToInt16(dte[1]), Convert.ToInt16(dte[2]),
                    Convert.ToInt16(tme[0]), Convert.ToInt16(tme[1]), Convert.ToInt16(tme[2]));
            }
            else
            {
                tmpDt = new DateTime(Convert.ToInt16(dte[0]), Convert.ToInt16(dte[1]), Convert.ToInt16(dte[2]),
                    Convert.ToInt16(tme[0]), Convert.ToInt16(tme[1]), 00);
            }

            return tmpDt;
        }

        /// <summary>
        /// 是否为时间（hh:mm）
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public static bool isTimeHHMM(string strTime)
        {
            bool rval = false;
            string[] tme = strTime.Split(':');
            // Exactly one colon is required, so "08:30:00" is rejected.
            if (tme.Length != 2)
            {
                return rval;
            }
            if (!ValidateUtil.IsInteger(tme[0]))
            {
                return rval;
            }
            if (!ValidateUtil.IsInteger(tme[1]))
            {
                return rval;
            }
            int h = ValidateUtil.ToInt32(tme[0]);
            // Hours above 23 or minutes above 59 fail, so "24:00" returns false, while "23:59"
            // passes if both parts pass IsInteger.
            if (h > 23)
            {
                return rval;
            }
            int M = ValidateUtil.ToInt32(tme[1]);
            if (M > 59)
            {
                return rval;
            }

            return true;
        }
        /// <summary>
        /// 比较hh:mm
        /// </summary>
        /// <param name="timeHM1"></param>
        /// <param name="timeHM2"></param>
        /// <param name="Operator"></param>
        /// <returns></returns>
        public static bool CompareTimeHM(string timeHM1, string timeHM2, string Operator)
        {
            string Oper = Operator.Trim();

            bool rVal = false;
            // Neither split result is length-checked, so a value without ':' has no second part
            // and indexing it throws.
            string[] tme1 = timeHM1.Split(':');
            string[] tme2 = timeHM2.Split(':');
            if (!ValidateUtil.IsInteger(tme1[0]))
            {
                return rVal;
            }
            if (!ValidateUtil.IsInteger(tme1[1]))
            {
                return rVal;
            }
            if (!ValidateUtil.IsInteger(tme2[0]))
            {
                return rVal;
            }
            if (!ValidateUtil.IsInteger(tme2[1]))
            {
                return rVal;
            }

            // Both times go on the same fixed day, so only hour and minute count. Nothing wraps
            // past midnight, so "23:00" > "01:00" is true.
            DateTime time1 = new DateTime(2000, 1, 1, Convert.ToInt16(tme1[0]), Convert.ToInt16(tme1[1]), 0);
            DateTime time2 = new DateTime(2000, 1, 1, Convert.ToInt16(tme2[0]), Convert.ToInt16(tme2[1]), 0);

            // The operator was trimmed, so " >= " works; any other operator leaves the result
            // false.
            switch (Oper)
            {
                case ">":
                    rVal = (time1 > time2);
                    break;
                case ">=":
                    rVal = (time1 >= time2);
                    break;
                case "<":
                    rVal = (time1 < time2);
                    break;
                case "<=":
                    rVal = (time1 <= time2);
                    break;
                case "==":
                    rVal = (time1 == time2);
                    break;
            }
            return rVal;

        }
        /// <summary>
        /// 日期加上指定月数（yyyy/mm 视为当月1日）
        /// </summary>
        /// <param name="date"></param>
        /// <param name="months"></param>
        /// <returns></returns>
        public static DateTime AddMonth(string date, int months)
        {
            string[] dates = date.Split('/');
            // A two-part "yyyy/MM" becomes the first of that month.
            if (dates.Length == 2)
            {
                date = date + "/01";
            }

            DateTime now = System.DateTime.Now;
            // A parse failure is swallowed, and the current date and time are shifted instead.
            try
            {
                now = System.DateTime.Parse(date);
            }
            catch { }
            // AddMonths clamps the day, so day 31 moved into a 30-day month becomes day 30.
            DateTime then = now.AddMonths(months);

            return then;
        }

        /// <summary>
        /// 日期加上指定天数，转换成yyyy/MM/dd
        /// </summary>
        /// <param name="date"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static string AddDays(string date, int day)
        {
            string rVal = "";
            try
            {
                System.DateTime now = System.DateTime.Parse(date);
                // The invariant format keeps '/' as the separator, and AddDays carries across
                // month and year ends.
                rVal = now.AddDays(day).ToString("yyyy/MM/dd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch { }
            // On a parse failure, the empty string set before the try is returned.
            return rVal;

        }
    }
}
