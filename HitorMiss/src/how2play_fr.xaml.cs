/*
 * Page code-behind whose handler resets the app's root page to a new MainPage.
 */
using System;
using Xamarin.Forms;

namespace Hit_or_Miss
{
    public partial class how2play_fr
    {
        public how2play_fr()
        {
            InitializeComponent();
        }
        public void changePage(object sender, EventArgs e)
        {
            // Replaces the root outright rather than pushing onto a navigation stack.
            Application.Current.MainPage = new MainPage();
        }
    }
}
