/*
 * Maps a freeboard reading row holding three decimal elevations, tied to its session by SessionID,
 * with an Uploaded flag and coordinates.
 */
using SQLite;
using System;

namespace VeltaRa.Local
{
    [Table("ReadingFreeboard")]
    public class TReadingFreeboard
    {
        /// <summary>
        /// Filled in by SQLite on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ReadingFreeboardID { get; set; }
        public Guid ReadingGUID { get; set; }
        public int SessionID { get; set; }

        public Boolean Uploaded { get; set; }

        public String FreeboardNumber { get; set; }
        public String Remarks { get; set; }
        public Decimal ElevationDaywall { get; set; }
        public Decimal ElevationBasin { get; set; }
        public Decimal ElevationPenstock { get; set; }

        public DateTime ReadingDate { get; set; }

        /// <summary>
        /// Kept as double here, while the IWCFMobile upload methods take decimal coordinates.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
