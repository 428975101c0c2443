/*
 * Serializable record of an attachment's metadata and raw bytes, with static helpers that turn
 * nullable dates into dotted day-month-year text and back.
 */
using System;
using System.Xml.Serialization;

namespace LordaLia.Gohub
{
    [Serializable]
    public class AttachmentInfo
    {
        public string Description;
        public string Id;
        public string Name;
        public DateTime? RegistrationDate;
        public string RegistrationNumber;
        public string TypeCode;
        public string SmgsTypeCode;
        public DateTime? ValidFrom;
        public DateTime? ValidTo;
        public byte[] Data;
		public byte[] UserData;

        public static String DateFormat = "dd.MM.yyyy";
        /// <summary>
        /// Uses hh, a 12-hour clock with no AM/PM marker, so ToDate can match this format only for
        /// hours 01 to 12.
        /// </summary>
        public static String DateTimeFormat = "dd.MM.yyyy hh:mm:ss";
        public static String DateTimeFormat24 = "dd.MM.yyyy HH:mm:ss";
        
        /// <summary>
        /// Null stays null; only the date part is written, so any time of day is dropped.
        /// </summary>
        public static string ToString(DateTime? date)
        {
            if (!date.HasValue)
            {
                return null;
            }
            return date.Value.ToString(DateFormat);
        }

        public static DateTime? ToDate(string dateString)
        {
            if (String.IsNullOrEmpty(dateString))
            {
                return null;
            }

            DateTime dt;
            // Formats are tried in array order with the current culture (null provider). A time
            // with hour 17 fails DateTimeFormat and parses only through DateTimeFormat24, and any
            // other text throws ArgumentException rather than returning null.
            if (DateTime.TryParseExact(dateString, new string[] { DateFormat, DateTimeFormat, DateTimeFormat24} , null, System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }

            throw new ArgumentException(String.Format("Invalid date string format: '{0}'", dateString));
        }
    }
}
