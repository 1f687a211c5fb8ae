using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Hit_or_Miss {
    
    
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class how2play : global::Xamarin.Forms.ContentPage {
        public how2play() {
            this.InitializeComponent();
        }
        
        public void changePage(object sender, System.EventArgs e) {
            // Replaces the root page rather than navigating back, so each press builds a fresh
            // start page.
            Xamarin.Forms.Application.Current.MainPage = new Hit_or_Miss.MainPage();
        }
    }
}
