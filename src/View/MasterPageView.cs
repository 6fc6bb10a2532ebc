using Xamarin.Forms;

namespace DalveZa.View
{
    /// <summary>
    /// Tela após o login: o portal, com título e barra de ferramentas
    /// </summary>
    public class MasterPageView : NavigationPage
    {
        public MasterPageView() : base(new WebView()) { }
    }
}
