/*
 * Holds app-wide constants (the server base URL, app name, SQLite database name, a version number)
 * and an app store link that is chosen by the runtime platform.
 */
using System;
using Xamarin.Forms;

namespace DalveZa
{
    public static class GlobalSettings
    {
        /// <summary>
        /// Url do servidor web - com barra
        /// </summary>
        public const string WebServerUrl = "https://www.school-portal.example/app/";

        public const int versao = 3;

        /// <summary>
        /// Nome do aplicativo
        /// </summary>
        public const string AppName = "School Portal";


        /// <summary>
        /// nome do banco de dados sqlite
        /// </summary>
        public const string DbName = "schoolPortal";



        /// <summary>
        /// Computed once when the class is first used. Any platform other than Android, not only
        /// iOS, gets the App Store link.
        /// </summary>
        public static Uri StoreLink = Device.RuntimePlatform == "Android" ? new Uri("https://play.google.com/store/apps/details?id=com.example.schoolportal") : new Uri("https://itunes.apple.com/us/app/school-portal/id0000000000?l=pt&ls=1&mt=8");

    }
}
