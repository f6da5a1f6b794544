/*
 * Maps a session row that stores its kind as a raw byte, with unmapped properties that read that
 * byte as eSessionType and as a display name. Readings point to a session through its integer
 * SessionID, while SessionGUID has the type the upload contract takes for sessionGUID.
 */
using SQLite;
using System;

namespace VeltaRa.Local
{
    [Table("Session")]
    public class TSession
    {
        [PrimaryKey, AutoIncrement]
        public int SessionID { get; set; }
        public Guid SessionGUID { get; set; }

        public Boolean Uploaded { get; set; }

        public String ClientName { get; set; }
        public String SiteName { get; set; }
        public byte SessionType { get; set; }
        public DateTime SessionDate { get; set; }

        /// <summary>
        /// Any byte outside 0 to 2 reaches the default and also shows as "Piezometer"; e.g.
        /// SessionType 7 gives "Piezometer".
        /// </summary>
        [Ignore]
        public string SessionTypeString
        {
            get
            {
                switch (ESessionType)
                {
                    case eSessionType.Piezometer:
                        return "Piezometer";
                    case eSessionType.Drain:
                        return "Drain";
                    case eSessionType.Freeboard:
                        return "Freeboard";
                    default:
                        return "Piezometer";
                }
            }
        }

        [Ignore]
        public eSessionType ESessionType
        {
            get
            {
                // No range check, so a stored 7 yields an enum value with no named member.
                return (eSessionType)SessionType;
            }

            set
            {
                // All three members fit in a byte.
                SessionType = (byte)value;
            }
        }
    }
}
