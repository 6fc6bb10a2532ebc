// Stand-in for XFComponents' popups (not served by NuGet here): a popup is a modal page with an activity
// indicator and the message.
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(XFComponents.Ext.PopupManager))]

namespace XFComponents.Ext
{
    public class PopupManager
    {
        static INavigation Navigation => Application.Current.MainPage.Navigation;

        public Task LoadingPopup(string message) => Navigation.PushModalAsync(new ContentPage
        {
            Title = message,
            Content = new StackLayout { Children = { new ActivityIndicator { IsRunning = true }, new Label { Text = message } } }
        });

        public void ClosePopup() => Navigation.PopModalAsync();

        public void CloseAllPopup()
        {
            while (Navigation.ModalStack.Count > 0)
                Navigation.PopModalAsync();
        }
    }
}
