using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Hit_or_Miss {
    public partial class App : Application {
        
        public App() {
            this.InitializeComponent();
            // Set in the constructor so the platform has a root page to show at launch, before
            // OnStart runs.
            MainPage = new MainPage();
        }
        
        protected override void OnStart() {
            // Handle when your app starts
        }
        
        protected override void OnSleep() {
            // Handle when your app sleeps
        }
        
        protected override void OnResume() {
            // Handle when your app resumes
        }
    }
}
