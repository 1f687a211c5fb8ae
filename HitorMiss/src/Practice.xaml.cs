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
		int stk=0,tr7,cur;

		Label number;
		Label stklb;

		string aiD;

		public Practice(int m)
		{

			InitializeComponent();
			saved = Convert.ToInt32(Application.Current.Properties["lang"]);
			if (m == 1)
			{
				tr7 = 4;
				cur = 1;
			}
			else if(m==2)
			{ 
				tr7 = 5;
				cur = 2;
			}

			aiD = AiNumber();


			number = this.FindByName("num") as Label;
			stklb = this.FindByName("lb") as Label;

			lang();
		}



		public void lang()
		{
			if(saved==1)
			{ 
				stklb.Text = ("Trys" + " = " + stk);
				(this.FindByName("his") as Label).Text = "History";
			}
			else if(saved==2)
			{ 
				stklb.Text = ("Tentatives" + " = " + stk);
				(this.FindByName("his") as Label).Text = "Historique";
			}

		}


		/// <summary>
		/// Scores a full-length guess against aiD. Returns two characters: hits (same digit, same
		/// place) then misses (digit present elsewhere). Example with aiD "1234" and guess "1325"
		/// gives "12". Both counts are at most tr7 (4 or 5), so each stays one character.
		/// </summary>
		string aranchof(string urGuess)
		{

			int arancho = 0;
			int aranche = 0;
			string res;

			for (int a5 = 0; a5 < tr7; a5++)
			{
				if (aiD[a5] == urGuess[a5])
				{
					arancho = arancho + 1;
				}
				for (int a6 = 0; a6 < tr7; a6++)
				{

					// The a5 != a6 check keeps a hit from also counting as a miss. Since digits
					// never repeat, each digit is counted at most once.
					if (aiD[a5] == urGuess[a6] && a5 != a6)
					{
						aranche = aranche + 1;
					}

				}


			}

			res = arancho.ToString() + aranche.ToString(); 

			return res;
			
		}

		string AiNumber()
		{
			string temp = "";
			Random rnd = new Random();

			List<int> intList = new List<int>();

			int r = rnd.Next(1, 10);

			intList.Add(r);
			temp = temp + r;

			for (int a3 = 1; a3 < tr7; a3++)
			{
				r = rnd.Next(1, 10);

				// Resetting a4 to -1 restarts the scan after a redraw, so the new value is checked
				// against every digit already chosen. This keeps all digits distinct.
				for (int a4 = 0; a4 < intList.Count; a4++)
				{
					if (r == intList[a4])
					{
						r = rnd.Next(1, 10);
						a4 = -1;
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


			// Once tr7 digits are entered, further taps do nothing. The matching button is
			// disabled, so a guess cannot repeat a digit.
			for (int a1 = 1; a1 < 10 && number.Text.Length < tr7; a1++)
			{

				if (b.Text == a1.ToString())
				{
					b.IsEnabled = false;
					number.Text = number.Text + a1;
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
			for (int a2 = 1; a2 < 10; a2++)
			{
				Button b = this.FindByName("n" + a2) as Button;
				b.IsEnabled = true;
			}
		}

		async void send(object sender, EventArgs e)
		{
			// Only full-length guesses are scored, because aranchof indexes guess positions up to
			// tr7.
			if (number.Text.Length == tr7)
			{
				Label hit = this.FindByName("hit") as Label;
				Label miss = this.FindByName("miss") as Label;

				Label hs = new Label();

				StackLayout history = this.FindByName("history") as StackLayout;

				string res =  aranchof(number.Text);

				hit.Text = "Hit = " + res[0];
				miss.Text = "Miss = " + res[1];

				hs.Text = number.Text + " H=" + res[0]+" M=" +res[1];
				hs.FontSize = 16;
				hs.HorizontalOptions = LayoutOptions.Center;
				hs.TextColor = Color.Black;
				history.Children.Add(hs);


				stk++;
				lang();
				clearAll();

				// A win means every position is a hit. The page is then rebuilt with the same
				// mode, which draws a new code.
				if (res[0].ToString() == tr7.ToString())
				{
					if(saved==1)
					{ 
					await DisplayAlert("Congratulations", "You have won with "+stk+" trys", "Play Again");
					}
					else if(saved == 2)
					{ 
					await DisplayAlert("félicitations", "Vous avez gagné avec "+stk+" tentatives", "Rejouer");
					}
					Application.Current.MainPage = new Practice(cur);

				}


			}



		}
	}
}
