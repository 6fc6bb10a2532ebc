/*
 * Exposes persisted string settings as static properties over the cross-platform settings plugin.
 * Each getter reads its key and falls back to a default, and each setter writes straight through.
 * Nothing is cached, so a value that was set is returned on the next read.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DalveZa
{
    public static class SettingsKeys
    {
        private static readonly string UsuarioDefault = "";
        private static readonly string SenhaDefault = "";
        private static readonly string NotificationIdDefault = "";
        private static readonly string UuidAppDefault = "";
        /// <summary>
        /// Taken from WebServerUrl, so UrlSistema keeps that trailing-slash address until it is
        /// explicitly set.
        /// </summary>
        private static readonly string UrlSistemaDefault = GlobalSettings.WebServerUrl;

        /// <summary>
        /// These are the stored key names. Renaming one makes previously saved values unreachable,
        /// since reads would fall back to the defaults.
        /// </summary>
        private const string UsuarioKey = "usuario";
        private const string SenhaKey = "senha";
        private const string NotificationIdKey = "NotificationId";
        private const string UuidAppKey = "UuidApp";
        private const string UrlSistemaKey = "UrlSistema";
        #region Settings Properties

        /// <summary>
        /// Resolved on every access rather than stored in a field, so the plugin's current instance
        /// is always used.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;
        public static string Usuario
        {
            get => AppSettings.GetValueOrDefault(UsuarioKey, UsuarioDefault);
            set { AppSettings.AddOrUpdateValue(UsuarioKey, value); }
        }

        public static string Senha
        {
            get => AppSettings.GetValueOrDefault(SenhaKey, SenhaDefault);
            set { AppSettings.AddOrUpdateValue(SenhaKey, value); }
        }
        public static string NotificationId
        {
            get => AppSettings.GetValueOrDefault(NotificationIdKey, NotificationIdDefault);
            set { AppSettings.AddOrUpdateValue(NotificationIdKey, value); }
        }
        public static string UuidApp
        {
            get => AppSettings.GetValueOrDefault(UuidAppKey, UuidAppDefault);
            set { AppSettings.AddOrUpdateValue(UuidAppKey, value); }
        }
        public static string UrlSistema
        {
            get => AppSettings.GetValueOrDefault(UrlSistemaKey, UrlSistemaDefault);
            set { AppSettings.AddOrUpdateValue(UrlSistemaKey, value); }
        }

        #endregion

    }
}
