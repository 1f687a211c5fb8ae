using Xamarin.Forms;

namespace Hit_or_Miss
{
    public class App : Application
    {
        public App()
        {
            // The menu is wrapped in a NavigationPage, but changePage replaces
            // Application.Current.MainPage rather than pushing.
            MainPage = new NavigationPage(new MainPage());
        }

    }
}
