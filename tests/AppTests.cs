/*
 * Drives the whole app through the host platform against a separate Portal process. Each test
 * builds the app anew, then clicks buttons, sets entries and taps rows found in the page tree. It
 * checks pages, URLs and the alerts printed to a captured console. The portal starts once for the
 * class, and its URL goes into SettingsKeys before every app start.
 */
using System.Diagnostics;
using DalveZa;
using DalveZa.Helpers;
using DalveZa.Models;
using DalveZa.View;
using Host;
using Xamarin.Forms;
using XFComponents.Ext;
using Xunit;

// One class, as the tests share static state; each gets a new data folder.
public class AppTests
{
    static Process portal;
    /// <summary>
    /// Port 0 lets the portal pick a free port; the real address is read back from its startup
    /// output.
    /// </summary>
    static readonly string PortalUrl = IniciarPortal("http://127.0.0.1:0/");
    readonly StringWriter tela = new StringWriter();
    App app;

    /// <summary>
    /// Reads the field only at exit, so it kills whichever portal IniciarPortal started last.
    /// </summary>
    static AppTests() => AppDomain.CurrentDomain.ProcessExit += (s, e) => portal.Kill();

    public AppTests()
    {
        // On Linux, .NET resolves LocalApplicationData from XDG_DATA_HOME, so each test's database
        // starts empty.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        // Host platform output goes into tela, which the alert and resume checks search.
        Console.SetOut(tela);
        SettingsKeys.UrlSistema = PortalUrl;
        app = Platform.Start();
    }

    static string IniciarPortal(string url)
    {
        // A restart kills the old portal and waits for it to exit, so the same port is free again
        // for the new one.
        portal?.Kill();
        portal?.WaitForExit();
        var info = new ProcessStartInfo("dotnet", $"{AppContext.BaseDirectory}Portal.dll --urls {url} aluno=123");
        info.RedirectStandardOutput = true;
        portal = Process.Start(info);
        string linha;
        // Blocks until the startup message reporting the bound address appears.
        while (!(linha = portal.StandardOutput.ReadLine()).Contains("Now listening on: ")) { }
        // Keeps draining the remaining output so the portal cannot stall on a full pipe.
        portal.StandardOutput.ReadToEndAsync();
        return linha.Split(": ")[1] + "/";
    }

    static void Esperar(Func<bool> condicao)
    {
        // Polls up to 200 times at 50 ms, about 10 seconds, then asserts once more so a timeout
        // fails the test.
        for (var i = 0; i < 200 && !condicao(); i++) Thread.Sleep(50);
        Assert.True(condicao());
    }

    void Alerta(string texto) => Esperar(() => tela.ToString().Contains("alerta: " + texto));

    /// <summary>
    /// Picks the i-th T among the main page's descendants; ElementAt throws if there are fewer.
    /// </summary>
    T Item<T>(int i = 0) => app.MainPage.Descendants().OfType<T>().ElementAt(i);

    string Url() => ((UrlWebViewSource)Item<Xamarin.Forms.WebView>().Source).Url;

    void Logar(string senha)
    {
        // From the selection page the first button opens a blank Login page, whose first button
        // then submits.
        Item<Button>().SendClicked();
        Item<Entry>(0).Text = "aluno";
        Item<Entry>(1).Text = senha;
        Item<Button>().SendClicked();
    }

    void Entrar()
    {
        Logar("123");
        Esperar(() => app.MainPage is MasterPageView);
    }

    [Fact]
    public void Inicio_GuardaUuidUmaVezEListaOsLoginsSalvos()
    {
        // Read before the first login and compared after a restart, to show the uuid is created
        // once and kept.
        var uuid = SettingsKeys.UuidApp;
        Entrar();
        app = Platform.Start();
        Assert.NotEqual("", uuid);
        Assert.Equal(uuid, SettingsKeys.UuidApp);
        Assert.Equal("aluno", Item<ListView>().ItemsSource.Cast<UsuarioLoginModel>().Single().Usuario);
    }

    [Fact]
    public void Escolha_AbreLoginPreenchidoOuVazio()
    {
        Entrar();
        app = Platform.Start();
        // The tapped saved row fills the password, and the Login page's second button then leads
        // back to where the first button opens a blank login.
        Item<ListView>().NotifyRowTapped(0);
        Assert.Equal("123", Item<Entry>(1).Text);
        Item<Button>(1).SendClicked();
        Item<Button>().SendClicked();
        Assert.Equal("", Item<Entry>(1).Text);
    }

    [Fact]
    public void Login_AceitoAbreOPortalComASession_RecusadoVazioOuSemPortalAvisam()
    {
        Logar("errada");
        Alerta("Usuário ou senha inválidos");
        // Entries stay visible after a refusal because IsLogando is reset before the alert.
        Assert.True(Item<Entry>().IsVisible);
        // Nothing listens on loopback port 1, so the request fails with HttpRequestException.
        SettingsKeys.UrlSistema = "http://127.0.0.1:1/dev/";
        Item<Button>().SendClicked();
        Alerta("Não foi possível acessar o portal");
        Item<Button>(1).SendClicked();
        Logar("");
        Alerta("Informe o usuário e a senha");
        Assert.Equal("Você está em modo de desenvolvimento!", Item<Label>().Text);
        SettingsKeys.UrlSistema = PortalUrl;
        Entrar();
        // The portal page must carry the exact token that Logar stored.
        Assert.Equal($"{PortalUrl}index.asp?app=1&token={DependencyService.Get<HttpClientHelper>().Session}", Url());
    }

    [Fact]
    public void Portal_TituloNotificacoesEVoltarBloqueado()
    {
        Entrar();
        var pagina = ((NavigationPage)app.MainPage).CurrentPage;
        Assert.Equal(GlobalSettings.AppName, pagina.Title);
        pagina.ToolbarItems[0].Command.Execute(null);
        Assert.StartsWith(PortalUrl + "notificacoes.asp?app=1&token=", Url());
        // True means the back press was handled, so the portal page cannot be left with back.
        Assert.True(app.MainPage.SendBackButtonPressed());
    }

    [Fact]
    public void Links_PortalFicaNoAppOsOutrosVaoAoNavegador_CarregarFechaPopups()
    {
        Entrar();
        var web = Item<Xamarin.Forms.WebView>();
        // Select is lazy, so these navigations fire only when Assert.Equal enumerates them, before
        // the browser output is checked.
        var cancelados = new[] { "galremex/a.asp?app=1&token=x", "galremex/a", "navigation.to/a.pdf", "galremex/a.asp", "b/c.docx" }.Select(url =>
        {
            var e = new WebNavigatingEventArgs(0, null, "http://" + url);
            web.SendNavigating(e);
            return e.Cancel;
        });
        // The first three stay in the WebView; the last two are cancelled and sent to the browser,
        // the .docx through the Office online viewer.
        Assert.Equal(new[] { false, false, false, true, true }, cancelados);
        Assert.Contains("browser: http://galremex/a.asp\nbrowser: https://view.officeapps.live.com/op/view.aspx?src=http://b/c.docx", tela.ToString());
        // A loading popup opened beforehand must be closed by the Navigated event, leaving no
        // modal page.
        DependencyService.Get<PopupManager>().LoadingPopup("");
        web.SendNavigated(new WebNavigatedEventArgs(0, null, Url(), 0));
        Assert.Empty(app.MainPage.Navigation.ModalStack);
    }

    [Fact]
    public void Retorno_SessaoEncerradaVoltaASelecaoDeUsuario()
    {
        app.SendResume();
        // Resuming with no login yet must not print the loading text.
        Assert.DoesNotContain("Carregando", tela.ToString());
        Entrar();
        SettingsKeys.UrlSistema = "http://127.0.0.1:1/dev/";
        app.SendResume();
        // With the portal unreachable, resume shows the access alert and then closes the popup.
        Esperar(() => tela.ToString().Contains("acessar o portal\nfechada"));
        SettingsKeys.UrlSistema = PortalUrl;
        app.SendResume();
        // Gives the asynchronous resume check time to finish; a valid session keeps
        // MasterPageView.
        Thread.Sleep(1000);
        Assert.IsType<MasterPageView>(app.MainPage);
        // A restarted portal must end the session, so resume returns to user selection and clears
        // Session.
        IniciarPortal(PortalUrl);
        app.SendResume();
        Esperar(() => tela.ToString().Contains("usuário\nfechada"));
        Assert.Equal("", DependencyService.Get<HttpClientHelper>().Session);
    }
}
