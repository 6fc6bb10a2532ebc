/*
 * Navigation page rooted at a new WebView, shown after a successful login.
 */
using Xamarin.Forms;

namespace DalveZa.View
{
    public class MasterPageView : NavigationPage
    {
        public MasterPageView() : base(new WebView()) { }
    }
}
