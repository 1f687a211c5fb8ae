/*
 * A mode-selection page that replaces the app's root page, either returning to MainPage or opening
 * Practice with level 1 or 2, depending on which image button was tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Hit_or_Miss
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class mode : ContentPage
    {
        public mode()
        {
            InitializeComponent();
        }        
        public void changePage(object sender, EventArgs e)
        {
            Application.Current.MainPage = new MainPage();
        }
        public void setMode(object sender, EventArgs e)
        {
            ImageButton x = sender as ImageButton;
            // The button's ClassId picks the level; any value other than "normal" or "hard" leaves
            // the current page in place.
            if(x.ClassId == "normal")
            {
                Application.Current.MainPage = new Practice(1);
            }
            else if(x.ClassId == "hard")
            {
                Application.Current.MainPage = new Practice(2);
            }
        }
    }
}
