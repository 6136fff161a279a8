/*
 * Parses text into numbers without throwing: empty, null, unparsable or out-of-range input comes
 * back as zero, so a zero result can't be told apart from a failed parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


namespace MILATIA.Base.Globalization
{
    public static class ConvertHelper
    {
        public static decimal ToDecimal(string In)
        {
            try
            {
                if (In == "")
                {
                    return Decimal.Zero;
                }
                // Commas become dots and, if two dots remain, the first is dropped as a group
                // mark, e.g. "1.234,56" becomes "1234.56"; only one mark is removed, so
                // "1.234.567,89" fails to parse and yields 0.
                In = In.Replace(",", ".");
                if (In.IndexOf(".") < In.LastIndexOf("."))
                {
                    In = In.Remove(In.IndexOf("."), 1);
                }

                return Decimal.Parse(In, CultureInfo.InvariantCulture);
            }

            catch
            {
                return 0;
            }
        }
        public static double ToDouble(string In)
        {
            try
            {
                if (In == "")
                {
                    return 0;
                }
                // Same separator handling as ToDecimal, so "2,5" parses as 2.5.
                In = In.Replace(",", ".");
                if (In.IndexOf(".") < In.LastIndexOf("."))
                {
                    In = In.Remove(In.IndexOf("."), 1);
                }

                return Double.Parse(In, CultureInfo.InvariantCulture);
            }

            catch
            {
                return 0;
            }
        }







        public static Int16 ToInt16(string p)
        {
            try
            {
                if (p == "")
                {
                    return 0;
                }
                // Convert uses the current culture; "70000" overflows Int16 and is caught, giving
                // 0.
                return Convert.ToInt16(p);
            }
            catch
            {
                return 0;
            }
        }



        public static int ToInt(string p)
        {
            try
            {
                if (p == "")
                {
                    return 0;
                }
                return Convert.ToInt32(p);
            }
            catch
            {
                return 0;
            }
        }
    }



}
