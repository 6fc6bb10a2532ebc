/*
 * Sets up the app's local database and first screen, and on resume checks whether the server
 * session is still valid. The constructor creates the login-user table, shows the user-selection
 * page and resolves the HTTP and popup helpers. On start, a stored app identifier is generated
 * once if empty. On resume, the session is checked only when the master page is showing.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using DalveZa.Helpers;
using DalveZa.Models;
using DalveZa.View;
using Plugin.Settings;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace DalveZa
{
    public partial class App : Application
    {
        readonly HttpClientHelper _httpClientHelper;
        readonly PopupManager _popupManager;
        
        public App ()
        {
            InitializeComponent();

            StartDatabases();
            
            MainPage = new SelecionarUsuario();

            // The helpers are resolved after MainPage is set, so nothing earlier in the
            // constructor can use them.
            _httpClientHelper = DependencyService.Get<HttpClientHelper>();
            _popupManager = DependencyService.Get<PopupManager>();
        }

        //Inicia o banco
        void StartDatabases()
        {
            var connection = DatabaseHelper.GetConnection();
            // sqlite-net creates the table only when absent, so existing login rows survive
            // restarts.
            connection.CreateTable<UsuarioLoginModel>();
        }
        

        protected override void OnStart ()
        {
            // Handle when your app starts
            if (SettingsKeys.UuidApp == "")
            {
                // Persisted in settings, so later starts keep the same identifier.
                SettingsKeys.UuidApp = Guid.NewGuid().ToString();
            }
        }

        protected override async void OnResume()
        {
            // Exact type match: a page derived from MasterPageView would skip the check.
            if (MainPage.GetType() == typeof(MasterPageView))
            {
                await _popupManager.LoadingPopup("Carregando...");
                try
                {
                    await CheckLogin();                
                }
                catch (HttpRequestException)
                {
                    await MainPage.DisplayAlert(GlobalSettings.AppName, "Não foi possível acessar o portal", "OK");
                }
                _popupManager.ClosePopup();
            }
        }
        
        /// <summary>
        /// Verifica se a session foi finalizada, caso sim retornar para view de selecionar usuario
        /// </summary>
        async Task CheckLogin()
        {
            var isLogged = await _httpClientHelper.ValidarSession();
            // A result of 0 means the session ended: the app returns to user selection and the
            // stored session string is cleared.
            if (isLogged.Equals(0))
            {
                MainPage = new SelecionarUsuario();
                _httpClientHelper.Session = "";
            }
        }


    }
}
