/*
 * Code-behind for a page whose single handler replaces the application's root page with a new
 * MainPage.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Hit_or_Miss {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class how2play : ContentPage {
        public how2play() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Assigning MainPage swaps the whole root page rather than pushing, so nothing is kept to
        /// navigate back to.
        /// </summary>
        public void changePage(object sender, System.EventArgs e) {
            Application.Current.MainPage = new MainPage();
        }
    }
}
