/*
 * Sets up the login page, warning of development mode when the system URL contains "dev", and
 * binds a LoginViewModel.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalveZa.ViewModel;

namespace DalveZa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login
    {
        public Login()
        {
            InitializeComponent();

            // Matches "dev" anywhere in the URL.
            if (SistemaModel.BuscaUrlSistema().Contains("dev"))
            {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }

            BindingContext = new LoginViewModel();
        }
    }
}
