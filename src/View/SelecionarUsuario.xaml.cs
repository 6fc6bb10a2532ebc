/*
 * Lists the logins saved in the local database and, when one is chosen, hands its credentials to a
 * new Login page through SettingsKeys.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalveZa.Helpers;
using DalveZa.Models;

namespace DalveZa.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelecionarUsuario
    {
        public SelecionarUsuario()
        {
            InitializeComponent();

            ListaUsuarios.ItemsSource = DatabaseHelper.GetConnection().Table<UsuarioLoginModel>().ToList();
        }

        private void AbrirLogin(object sender, EventArgs e)
        {
            // Any event other than an item tap, such as a button click, gives empty credentials,
            // so Login opens blank.
            var login = (e as ItemTappedEventArgs)?.Item as UsuarioLoginModel ?? new UsuarioLoginModel { Usuario = "", Senha = "" };
            SettingsKeys.Usuario = login.Usuario;
            SettingsKeys.Senha = login.Senha;
            Application.Current.MainPage = new Login();
        }
    }
}
