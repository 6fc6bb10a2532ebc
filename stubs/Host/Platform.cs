// Stand-in for the phone's platform (no Xamarin.Forms platform runs here): pages are printed, not drawn;
// alerts are printed and answered; links are printed, not opened.
using System;
using System.Reflection;
using DalveZa;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Platform : DispatchProxy
    {
        static Platform() => MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Platform), Page.AlertSignalName, (page, alerta) =>
        {
            Console.WriteLine("alerta: " + alerta.Message);
            alerta.SetResult(false);
        });

        public static App Start()
        {
            Device.PlatformServices = Create<IPlatformServices, Platform>();
            DependencyService.RegisterSingleton(Create<ISystemResourcesProvider, Platform>());
            var app = new App();
            void show(Page page)
            {
                page.IsPlatformEnabled = true;
                Console.WriteLine($"página: {page.GetType().Name} {page.Title}");
            }
            show(app.MainPage);
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(app.MainPage)) show(app.MainPage); };
            app.ModalPushed += (s, e) => show(e.Modal);
            app.ModalPopped += (s, e) => Console.WriteLine("fechada: " + e.Modal.Title);
            app.SendStart();
            return app;
        }

        /// <summary>
        /// BeginInvokeOnMainThread runs the action at once on the calling thread, not queued to a
        /// UI thread as Xamarin.Forms platforms do.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "get_IsInvokeRequired" => false,
            "get_RequestedTheme" => OSAppTheme.Unspecified,
            "BeginInvokeOnMainThread" => ((Action)args[0]).DynamicInvoke(),
            "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
            "OpenUriAction" => Console.Out.WriteLineAsync("browser: " + args[0]),
            "GetSystemResources" => new ResourceDictionary(),
            _ => throw new NotSupportedException(method.Name)
        };
    }
}
