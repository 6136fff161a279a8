/*
 * Converts between DateTime and a day number in the Gregorian calendar, where day 1 is 1 January
 * of year 1. ToDateTime reverses ToJulian by removing 400-year, 100-year, 4-year and 1-year
 * blocks, then finds the month from cumulative day counts.
 */
using System;

namespace MILATIA.BDF
{
    public class JulianischesDatum
    {
        /// <summary>
        /// These are 146097, 36524 and 1461 days. In C# a constant may use a constant declared
        /// later in the class.
        /// </summary>
        internal const int QCENTDAYS = MILATIA.BDF.JulianischesDatum.CENTDAYS * 4 + 1;
        internal const int CENTDAYS  = MILATIA.BDF.JulianischesDatum.QUADDAYS * 25 - 1;
        internal const int QUADDAYS  = MILATIA.BDF.JulianischesDatum.YEARDAYS * 4 + 1;
         
        internal static short[] cumdays = { 0,31,59,90,120,151,181,212,243,273,304,334 };
 
        internal const int YEARDAYS = 365;

        public static bool IsLeap(int jahr)
        {
            return ((jahr % 4 == 0 && jahr % 100 != 0) || (jahr % 400 == 0));
        }

        public static int ToJulian(DateTime dt)
        {
            int year = dt.Year - 1;
            // This counts the leap years before the date's year. Example: 1 January 2000 gives
            // year 1999, leaps 499 - 19 + 4 = 484, so 1 + 1999 * 365 + 484 = 730120.
            int leaps = year/4 - year/100 + year/400; 
 
            return (dt.DayOfYear  + year * YEARDAYS + leaps);
        }

        public static DateTime ToDateTime(int jday)
        {
            int  cent, qcent, quad, year;
            bool leap;
            int month, day;
						  
            // Trace for 730120: qcent 4 leaves 145732; cent 3 leaves 36160; quad 24 leaves 1096;
            // year 3 leaves 1. The year is then 1 + 1600 + 300 + 96 + 3 = 2000, giving 1 January.
            // Day numbers below 1 give year 0, which DateTime rejects.
            qcent  = jday / QCENTDAYS;
            jday  -= QCENTDAYS * qcent;
            if (jday < 1) return new DateTime(400 * qcent, 12, 31);
            
            // The caps at 3 handle the last day of a 400-year or 4-year block, which has one more
            // day than the smaller blocks; a remainder of 0 then means 31 December.
            cent   = Math.Min(jday / CENTDAYS, 3);
            jday  -= CENTDAYS * cent;
            if (jday < 1) return new DateTime(400 * qcent + 100 * cent, 12, 31);
            
            quad   = jday / QUADDAYS;
            jday  -= QUADDAYS * quad;
            if (jday < 1) return new DateTime (400 * qcent + 100 * cent + 4 * quad, 12, 31);

            year   = Math.Min(jday / YEARDAYS, 3);
            jday  -= YEARDAYS * year;
            if (jday < 1) return new DateTime (400 * qcent + 100 * cent + 4 * quad + year, 12, 31);

            year   = 1 + 400 * qcent + 100 * cent + 4 * quad + year;

            if (jday < 1) { month = 12; day = 31; }
            else if (jday <= 31) { month = 1; day = jday; }
            else
            {
                month = 2;
                leap  = IsLeap(year);
                // From March on, leap years shift each month start by one day. Example: jday 60 in
                // a leap year is not greater than 59 + 1, so the month stays 2 and the day is 60 -
                // 31 = 29.
                while (month < 12 && jday > cumdays[month] + (leap ? 1 : 0))
                    month++;

                day = jday - cumdays[month - 1] - (month > 2 && leap ? 1 : 0 );
            }
  
            return new DateTime(year, month, day);
        }
    }
}
