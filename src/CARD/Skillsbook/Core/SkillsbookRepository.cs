using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The local SQLite store. Each table is created the first time it is used.
    /// </summary>
    public static partial class SkillsbookRepository
    {
        const string DatabaseFileName = "skillsbook.db3";
        static readonly object sync = new object();
        static readonly HashSet<Type> createdTables = new HashSet<Type>();
        static SQLiteConnection db;

        /// <summary>
        /// The folder of the database file, given by the app at start.
        /// </summary>
        public static string DatabaseFolder { get; set; }

        static string DatabasePath
        {
            get { return Path.Combine(DatabaseFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DatabaseFileName); }
        }

        /// <summary>
        /// The open connection, with the table of T created.
        /// </summary>
        static SQLiteConnection Ready<T>()
        {
            lock (sync)
            {
                if (db == null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(DatabasePath));
                    db = new SQLiteConnection(DatabasePath);
                }
                if (createdTables.Add(typeof(T)))
                {
                    db.CreateTable<T>();
                }
                return db;
            }
        }

        static TableQuery<T> Table<T>() where T : new()
        {
            return Ready<T>().Table<T>();
        }

        public static void RecreateDatabase()
        {
            lock (sync)
            {
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                createdTables.Clear();
                if (File.Exists(DatabasePath))
                {
                    File.Delete(DatabasePath);
                }
            }
        }
    }
}
