/*
 * Points at a SQLite database file in the documents folder, hands out new connections to it, and
 * creates the tables for sessions and the three reading kinds.
 */
using System;
using System.IO;
using SQLite;

namespace VeltaRa.Local
{
    public static class LocalDB
    {
        /// <summary>
        /// Mutable static field: changing it before GetNewDB or Init sends both to another file.
        /// </summary>
        public static string DBPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "lisdb.db3");

        /// <summary>
        /// Each call opens a separate connection that the caller owns and must dispose.
        /// </summary>
        public static SQLiteConnection GetNewDB()
        {
            return new SQLiteConnection(DBPath); // creates the database file if not already there, and opens the connection.
        }

        public static void Init()
        {
            // The connection is disposed as soon as the tables exist; CreateTable leaves existing
            // tables in place.
            using (SQLiteConnection conn = new SQLiteConnection(DBPath))
            {                
                conn.CreateTable<TSession>();
                conn.CreateTable<TReadingPiezo>();
                conn.CreateTable<TReadingDrain>();
                conn.CreateTable<TReadingFreeboard>();
            }
        }
    }
}
