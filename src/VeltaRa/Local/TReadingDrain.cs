/*
 * Maps a drain reading row, linked to its session by SessionID, that stores duration as whole
 * minutes plus seconds and exposes their total.
 */
using SQLite;
using System;

namespace VeltaRa.Local
{
    [Table("ReadingDrain")]
    public class TReadingDrain
    {
        /// <summary>
        /// Filled in by SQLite on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ReadingDrainID { get; set; }
        public Guid ReadingGUID { get; set; }
        public int SessionID { get; set; }

        public Boolean Uploaded { get; set; }
        
        public String DrainNumber { get; set; }
        public String Remarks { get; set; }
        public int DurationM { get; set; }
        public Decimal DurationS { get; set; }

        public DateTime ReadingDate { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>
        /// Not stored; e.g. DurationM 2 and DurationS 15.5 give 2 * 60 + 15.5 = 135.5 seconds,
        /// matching the single decimal duration the upload contract takes.
        /// </summary>
        [Ignore]
        public Decimal DurationT
        {
            get 
            {
                return Convert.ToDecimal(DurationM * 60) + DurationS;
            }
        }
    }
}
