// Stand-in for Xam.Plugins.Settings (not served by NuGet here): each value is kept in a file in the local
// application data folder, so it outlives a restart.
using System;
using System.IO;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public class CrossSettings : Abstractions.ISettings
    {
        public static Abstractions.ISettings Current { get; } = new CrossSettings();

        static string FilePath(string key) => Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), key + ".setting");

        public string GetValueOrDefault(string key, string defaultValue) =>
            File.Exists(FilePath(key)) ? File.ReadAllText(FilePath(key)) : defaultValue;

        public bool AddOrUpdateValue(string key, string value)
        {
            File.WriteAllText(FilePath(key), value);
            return true;
        }
    }
}
