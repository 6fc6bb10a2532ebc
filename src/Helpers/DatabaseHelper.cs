/*
 * Opens a new SQLite connection on each call to the GlobalSettings.DbName file in local
 * application data, creating that folder if needed.
 */
using System;
using System.IO;
using SQLite;

namespace DalveZa.Helpers
{
    public static class DatabaseHelper
    {
        public static SQLiteConnection GetConnection() => new SQLiteConnection(Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), GlobalSettings.DbName));
    }
}
