/*
 * Backs the login page, whose fields start from the credentials held in SettingsKeys. Logar checks
 * them and calls the shared HttpClientHelper. On success it stores them in SettingsKeys and the
 * database and then shows MasterPageView. Every other outcome leaves a message that is shown in an
 * alert on the current main page.
 */
using System.Net.Http;
using DalveZa.Helpers;
using DalveZa.Models;
using DalveZa.View;
using Xamarin.Forms;

namespace DalveZa.ViewModel
{
    public class LoginViewModel : BindableObject
    {
        bool _isLogando;

        public string Usuario { get; set; } = SettingsKeys.Usuario;
        public string Senha { get; set; } = SettingsKeys.Senha;
        public bool IsHiddenInputs => !IsLogando;
        public bool IsLogando
        {
            get => _isLogando;
            set
            {
                _isLogando = value;
                OnPropertyChanged();
                // IsHiddenInputs has no setter, so this setter raises its change notice as well;
                // otherwise the inputs would not reappear.
                OnPropertyChanged(nameof(IsHiddenInputs));
            }
        }
        public Command CmdLogar => new Command(Logar);
        public Command CmdFechar => new Command(() => Application.Current.MainPage = new SelecionarUsuario());

        async void Logar()
        {
            var erro = "Informe o usuário e a senha";
            // An empty user or password skips the request and goes straight to the alert with the
            // first message.
            if (!string.IsNullOrEmpty(Usuario) && !string.IsNullOrEmpty(Senha))
            {
                IsLogando = true;
                try
                {
                    if (await DependencyService.Get<HttpClientHelper>().Logar(Usuario, Senha))
                    {
                        SettingsKeys.Usuario = Usuario;
                        SettingsKeys.Senha = Senha;
                        DatabaseHelper.GetConnection().InsertOrReplace(new UsuarioLoginModel { Usuario = Usuario, Senha = Senha });
                        // Replacing MainPage and returning before the alert means a successful
                        // login shows no message.
                        Application.Current.MainPage = new MasterPageView();
                        return;
                    }
                    erro = "Usuário ou senha inválidos";
                }
                catch (HttpRequestException)
                {
                    erro = "Não foi possível acessar o portal";
                }
                // Reached after a refusal or an unreachable portal, so the inputs show again
                // before the alert appears.
                IsLogando = false;
            }
            await Application.Current.MainPage.DisplayAlert(GlobalSettings.AppName, erro, "OK");
        }
    }
}
