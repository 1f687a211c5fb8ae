/*
 * Shows the start screen and keeps a language choice under the persisted application property
 * "lang", with "1" for English and "2" for French. The field saved mirrors that value, so the
 * highlighted button and the instructions page opened later follow the last choice. Choosing a
 * language turns its button white and the other black, then saves the properties.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Hit_or_Miss
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Holds 1 or 2, copied from "lang"; changePage reads it to pick the instructions page.
        /// </summary>
        int saved;
        public MainPage()
        {
            InitializeComponent();
            
            if (!Application.Current.Properties.ContainsKey("lang"))
            {
                // addit sets "1" before its first await, so the key exists when the next line
                // reads it, even though the save is not awaited.
                addit();
            }
            saved=Convert.ToInt32(Application.Current.Properties["lang"]);
            if(saved==1)
            {
                Button en = FindByName("en") as Button;
                en.TextColor = Color.White;
            }
            else if (saved ==2)
            {
                Button fr = FindByName("fr") as Button;
                fr.TextColor = Color.White;
            }
        }
        private async void addit()
        {
            Application.Current.Properties["lang"] = "1";
            await Application.Current.SavePropertiesAsync();
        }

        public async void saveit(object sender, EventArgs e)
        {
            Button source = sender as Button;
            Button en = FindByName("en") as Button;
            Button fr = FindByName("fr") as Button;

            // The branch is chosen by the button's Text, so text other than "en" or "fr" changes
            // nothing.
            if (source.Text == "en")
            {
                Application.Current.Properties["lang"] = "1";
                saved = 1;
                en.TextColor = Color.White;
                fr.TextColor = Color.Black;
            }
            else if(source.Text=="fr")
            {
                Application.Current.Properties["lang"] = "2";
                saved = 2;
                fr.TextColor = Color.White;
                en.TextColor = Color.Black;
            }
            await Application.Current.SavePropertiesAsync();
        }
        private void changePage(object sender, EventArgs e)
        {
            ImageButton source = sender as ImageButton;
            // ClassId decides where to go; "h2p" with saved neither 1 nor 2 stays on this page.
            if (source.ClassId == "h2p")
            {
                if (saved == 1)
                {
                    Application.Current.MainPage = new how2play();
                }
                else if(saved==2)
                {
                    Application.Current.MainPage = new how2play_fr();
                }
            }
            else if (source.ClassId == "practice")
            {
                Application.Current.MainPage = new mode();
            }
        }
    }
}
