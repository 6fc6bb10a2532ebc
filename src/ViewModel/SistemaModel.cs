namespace DalveZa.ViewModel
{
    public static class SistemaModel
    {
        /// <summary>
        /// Url do portal - com barra
        /// </summary>
        public static string BuscaUrlSistema() => SettingsKeys.UrlSistema;
    }
}
