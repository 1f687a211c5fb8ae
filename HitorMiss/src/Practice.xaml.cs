using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Hit_or_Miss
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Practice : ContentPage
	{

		int saved;
		int tries=0,codeLength,cur;

		Label number;
		Label triesLabel;

		string secret;

		public Practice(int m)
		{

			InitializeComponent();
			saved = Convert.ToInt32(Application.Current.Properties["lang"]);
			if (m == 1)
			{
				codeLength = 4;
				cur = 1;
			}
			else if(m==2)
			{ 
				codeLength = 5;
				cur = 2;
			}

			secret = AiNumber();


			number = this.FindByName("num") as Label;
			triesLabel = this.FindByName("lb") as Label;

			lang();
		}



		public void lang()
		{
			if(saved==1)
			{ 
				triesLabel.Text = "Trys = " + tries;
				(this.FindByName("his") as Label).Text = "History";
			}
			else if(saved==2)
			{ 
				triesLabel.Text = "Tentatives = " + tries;
				(this.FindByName("his") as Label).Text = "Historique";
			}

		}


		/// <summary>
		/// Scores a full-length guess against secret. Returns two characters: hits (same digit, same
		/// place) then misses (digit present elsewhere). Example with secret "1234" and guess "1325"
		/// gives "12". Both counts are at most codeLength (4 or 5), so each stays one character.
		/// </summary>
		string score(string guess)
		{

			int hits = 0;
			int misses = 0;

			for (int i = 0; i < codeLength; i++)
			{
				if (secret[i] == guess[i])
				{
					hits = hits + 1;
				}
				for (int j = 0; j < codeLength; j++)
				{

					// The i != j check keeps a hit from also counting as a miss. Since digits
					// never repeat, each digit is counted at most once.
					if (secret[i] == guess[j] && i != j)
					{
						misses = misses + 1;
					}

				}


			}

			return hits.ToString() + misses.ToString();
			
		}

		string AiNumber()
		{
			string temp = "";
			Random rnd = new Random();

			List<int> intList = new List<int>();

			int r = rnd.Next(1, 10);

			intList.Add(r);
			temp = temp + r;

			for (int i = 1; i < codeLength; i++)
			{
				r = rnd.Next(1, 10);

				// Resetting j to -1 restarts the scan after a redraw, so the new value is checked
				// against every digit already chosen. This keeps all digits distinct.
				for (int j = 0; j < intList.Count; j++)
				{
					if (r == intList[j])
					{
						r = rnd.Next(1, 10);
						j = -1;
					}
				}

				temp = temp + r;
				intList.Add(r);
			}

			return temp;

		}


		public void changePage(object sender, EventArgs e)
		{

			Application.Current.MainPage = new mode();

		}

		public void myNumber(object sender, EventArgs e)
		{
			Button b = sender as Button;


			// Once codeLength digits are entered, further taps do nothing. The matching button is
			// disabled, so a guess cannot repeat a digit.
			for (int digit = 1; digit < 10 && number.Text.Length < codeLength; digit++)
			{

				if (b.Text == digit.ToString())
				{
					b.IsEnabled = false;
					number.Text = number.Text + digit;
					return;
				}

			}


		}

		public void clear(object sender, EventArgs e)
		{
			clearAll();
		}

		public void clearAll()
		{
			number.Text = "";
			for (int digit = 1; digit < 10; digit++)
			{
				Button b = this.FindByName("n" + digit) as Button;
				b.IsEnabled = true;
			}
		}

		async void send(object sender, EventArgs e)
		{
			// Only full-length guesses are scored, because score indexes guess positions up to
			// codeLength.
			if (number.Text.Length == codeLength)
			{
				Label hit = this.FindByName("hit") as Label;
				Label miss = this.FindByName("miss") as Label;

				Label hs = new Label();

				StackLayout history = this.FindByName("history") as StackLayout;

				string res =  score(number.Text);

				hit.Text = "Hit = " + res[0];
				miss.Text = "Miss = " + res[1];

				hs.Text = number.Text + " H=" + res[0]+" M=" +res[1];
				hs.FontSize = 16;
				hs.HorizontalOptions = LayoutOptions.Center;
				hs.TextColor = Color.Black;
				history.Children.Add(hs);


				tries++;
				lang();
				clearAll();

				// A win means every position is a hit. The page is then rebuilt with the same
				// mode, which draws a new code.
				if (res[0].ToString() == codeLength.ToString())
				{
					if(saved==1)
					{ 
					await DisplayAlert("Congratulations", "You have won with "+tries+" trys", "Play Again");
					}
					else if(saved == 2)
					{ 
					await DisplayAlert("félicitations", "Vous avez gagné avec "+tries+" tentatives", "Rejouer");
					}
					Application.Current.MainPage = new Practice(cur);

				}


			}



		}
	}
}
