/*
 * Supplies the portal page shown after login. Url starts at index.asp, and the notifications
 * command switches it to notificacoes.asp. Each URL adds app=1 and the session token, read at the
 * moment that URL is built.
 */
using DalveZa.Helpers;
using Xamarin.Forms;

namespace DalveZa.ViewModel
{
    public class WebViewModel : BindableObject
    {
        string _url = PaginaDoPortal("index.asp");

        public string Title => GlobalSettings.AppName;
        public string IconeNotification => "notificacao.png";
        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                OnPropertyChanged();
            }
        }
        public Command CmdOpenNotifications => new Command(() => Url = PaginaDoPortal("notificacoes.asp"));

        static string PaginaDoPortal(string pagina) =>
            SistemaModel.BuscaUrlSistema() + pagina + "?app=1&token=" + DependencyService.Get<HttpClientHelper>().Session;
    }
}
