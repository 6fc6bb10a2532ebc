/*
 * Hosts an in-app web view bound to a WebViewModel and filters its navigation. Galremex pages with
 * no extension or with the app token query, and navigation.to links, load in place. Any other URL
 * is cancelled and opened in the device browser, with Office documents sent through an online
 * viewer. Each finished navigation closes all open popups.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;
using DalveZa.ViewModel;

namespace DalveZa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebView
    {
        readonly PopupManager _popupManager;
        public WebView()
        {
            InitializeComponent();

            BindingContext = new WebViewModel();

            _popupManager = DependencyService.Get<PopupManager>();
        }

        protected override bool OnBackButtonPressed()
        {

            // Returning true consumes the back press, so the page cannot be left this way.
            return true;
        }
        private void WebViewUi_Navigating(object sender, WebNavigatingEventArgs e)
        {
            string extension = System.IO.Path.GetExtension(e.Url);

            // GetExtension keeps the query, e.g. "page.asp?app=1&token=x" yields
            // ".asp?app=1&token=x".
            if ((extension.Contains(".asp?app=1&token=")) && e.Url.Contains("galremex") ||
                (extension == "") && e.Url.Contains("galremex") ||
                e.Url.Contains("navigation.to"))
            {
            }
            else
            {
                e.Cancel = true;

                if (extension == ".doc" || extension == ".docx" || extension == ".ppt" ||
                    extension == ".pptx" || extension == ".xls" || extension == ".xlsx")
                {
                    AbrirPaginaNoNavegador("https://view.officeapps.live.com/op/view.aspx?src=" + e.Url);
                }
                else
                {
                    AbrirPaginaNoNavegador(e.Url);
                }
            }
        }

        private async void AbrirPaginaNoNavegador(string url)
        {
            Device.OpenUri(new Uri(url));
        }


        private void WebViewUi_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            _popupManager.CloseAllPopup();
        }
    }
}
