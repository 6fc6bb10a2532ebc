/*
 * Holds the portal session token, shared through the Xamarin.Forms DependencyService registration.
 * Logar posts the user, password and app uuid to login.asp and keeps the response body as Session.
 * ValidarSession and the portal page URLs then send that token back.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DalveZa.ViewModel;
using Xamarin.Forms;

[assembly: Dependency(typeof(DalveZa.Helpers.HttpClientHelper))]

namespace DalveZa.Helpers
{
    public class HttpClientHelper
    {
        readonly HttpClient _client = new HttpClient();

        public string Session { get; set; } = "";

        public async Task<bool> Logar(string usuario, string senha)
        {
            var dados = new Dictionary<string, string> { ["usuario"] = usuario, ["senha"] = senha, ["uuid"] = SettingsKeys.UuidApp };
            var resposta = await _client.PostAsync(SistemaModel.BuscaUrlSistema() + "login.asp", new FormUrlEncodedContent(dados));
            // A failed status clears Session to empty instead of keeping an earlier token, so
            // later URLs carry no stale token.
            Session = resposta.IsSuccessStatusCode ? await resposta.Content.ReadAsStringAsync() : "";
            return resposta.IsSuccessStatusCode;
        }

        /// <summary>
        /// 1 enquanto o portal mantém a session, 0 quando ela foi finalizada
        /// </summary>
        public async Task<int> ValidarSession() =>
            int.Parse(await _client.GetStringAsync(SistemaModel.BuscaUrlSistema() + "session.asp?token=" + Session));
    }
}
