/*
 * Maps a piezometer reading row whose length and depth values are whole integers, tied to a
 * session through SessionID, with an Uploaded flag.
 */
using SQLite;
using System;

namespace VeltaRa.Local
{
    [Table("ReadingPiezo")]
    public class TReadingPiezo
    {
        /// <summary>
        /// Local key only; the upload contract takes GUIDs, not this integer.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ReadingPiezoID { get; set; }
        public Guid ReadingGUID { get; set; }
        public int SessionID { get; set; }

        public Boolean Uploaded { get; set; }

        public String PiezoNumber { get; set; }
        public String Remarks { get; set; }
        public DateTime ReadingDate { get; set; }
        public int TotalLength { get; set; }
        public int DepthToWater { get; set; }
        public int HeightAboveSlime { get; set; }
        /// <summary>
        /// Doubles here, but UploadReadingPiezo takes decimal latitude and longitude.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
