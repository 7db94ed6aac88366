using System;
using System.Collections.Generic;
using System.Globalization;

using CloudStorage.Common.Diagnostics;

namespace CloudStorage.Common.Utilities
{
    /// <summary>
    /// Helpers for building and parsing stored names.
    /// </summary>
    public static class Utils
    {
        //-----------------------------------------------------------------------

        #region  Private Constants

        // Neither format holds '_' or '.', on which stored names are split.
        private const string DATE_FORMAT = "yyyyMMdd";
        private const string DATE_TIME_FORMAT = "yyyyMMddHHmmss";

        #endregion

        //-----------------------------------------------------------------------

        #region  Public Methods

        public static string forceString(string sValue)
        {
            return forceString(sValue, "");
        }

        /// <summary>
        /// The value, or <paramref name="sDefault"/> where it is null.
        /// </summary>
        public static string forceString(string sValue, string sDefault)
        {
            return sValue ?? sDefault;
        }

        /// <summary>
        /// Adds the values to the list, cut or padded with "" to <paramref name="iCount"/> entries;
        /// a negative count adds them all.
        /// </summary>
        public static List<string> PopulateList(List<string> cList, string[] arrValues, int iCount)
        {
            int iTotal = iCount < 0 ? arrValues.Length : iCount;

            for (int i = 0; i < iTotal; i++)
            {
                cList.Add(i < arrValues.Length ? arrValues[i] : "");
            }
            return cList;
        }

        public static string dateToString(DateTime dDate, bool bIncludeTime)
        {
            return dDate.ToString(bIncludeTime ? DATE_TIME_FORMAT : DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a date written by dateToString; text that is not such a date gives DateTime.MinValue.
        /// </summary>
        public static DateTime stringToDate(string sDate, bool bIncludeTime)
        {
            DateTime dDate;

            if (!DateTime.TryParseExact(sDate, bIncludeTime ? DATE_TIME_FORMAT : DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out dDate))
            {
                Logger.Trace("[Utils:stringToDate] Not a date sDate=" + sDate);
                dDate = DateTime.MinValue;
            }
            return dDate;
        }

        #endregion

        //-----------------------------------------------------------------------
    }
}
