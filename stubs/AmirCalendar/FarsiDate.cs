// Stand-in for the AmirCalendar FarsiDate value and its DateFormat / CalendarTheme enums: a
// Persian (Solar Hijri) date held as "yyyy/MM/dd" text, with the Gregorian date and the year,
// month and day derived through System.Globalization.PersianCalendar.
using System;
using System.Globalization;

namespace AmirCalendar
{
    public enum DateFormat
    {
        Short
    }

    public enum CalendarTheme
    {
        Classic
    }

    public class FarsiDate
    {
        private static readonly PersianCalendar Calendar = new PersianCalendar();

        private int year;
        private int month;
        private int day;

        /// <summary>Today's Persian date.</summary>
        public FarsiDate()
        {
            DateTime today = DateTime.Today;
            year = Calendar.GetYear(today);
            month = Calendar.GetMonth(today);
            day = Calendar.GetDayOfMonth(today);
        }

        /// <summary>Raised when the date changes, so a FarsiCalendar showing it can update.</summary>
        internal event EventHandler Changed;

        /// <summary>
        /// The Persian date as "yyyy/MM/dd". Accepts "yyyy/M/d" or "yyyy/MM/dd" (also with '-'),
        /// and throws FormatException for text that is not a valid Persian date.
        /// </summary>
        public string FarsiSelectedDate
        {
            get { return ToText(year, month, day); }
            set
            {
                int y, m, d;
                if (!TryParse(value, out y, out m, out d))
                {
                    throw new FormatException("'" + value + "' is not a Persian date of the form yyyy/MM/dd.");
                }
                if (y != year || m != month || d != day)
                {
                    year = y;
                    month = m;
                    day = d;
                    Changed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The same day in the Gregorian calendar, at midnight.</summary>
        public DateTime GregorianSelectedDate
        {
            get { return Calendar.ToDateTime(year, month, day, 0, 0, 0, 0); }
        }

        public int FarsiYear
        {
            get { return year; }
        }

        public int FarsiMonth
        {
            get { return month; }
        }

        public int FarsiDay
        {
            get { return day; }
        }

        public DateFormat Format { get; set; }

        public CalendarTheme Theme { get; set; }

        internal static string ToText(int year, int month, int day)
        {
            return year.ToString("0000", CultureInfo.InvariantCulture) + "/" + month.ToString("00", CultureInfo.InvariantCulture) + "/" + day.ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads "yyyy/M/d" (month and day with or without zero padding, '/' or '-' between
        /// them; Persian or Arabic-Indic digits allowed) and checks the day exists.
        /// </summary>
        internal static bool TryParse(string text, out int year, out int month, out int day)
        {
            year = month = day = 0;
            if (text == null)
            {
                return false;
            }
            string[] parts = ToLatinDigits(text.Trim()).Split('/', '-');
            if (parts.Length != 3
                || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out year)
                || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out month)
                || !int.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out day))
            {
                return false;
            }
            if (parts[0].Length != 4 || year < Calendar.GetYear(Calendar.MinSupportedDateTime) + 1 || year > Calendar.GetYear(Calendar.MaxSupportedDateTime) - 1)
            {
                return false;
            }
            return month >= 1 && month <= 12 && day >= 1 && day <= Calendar.GetDaysInMonth(year, month);
        }

        private static string ToLatinDigits(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] >= '\u06F0' && chars[i] <= '\u06F9')
                {
                    chars[i] = (char)('0' + chars[i] - '\u06F0');
                }
                else if (chars[i] >= '\u0660' && chars[i] <= '\u0669')
                {
                    chars[i] = (char)('0' + chars[i] - '\u0660');
                }
            }
            return new string(chars);
        }
    }
}
