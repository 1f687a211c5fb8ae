using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FormsHost;
using Hit_or_Miss;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

// One class, so the tests share Xamarin.Forms' static state one at a time.
public class GameTests
{
    static readonly string propertiesFile = Path.Combine(Path.GetTempPath(), "HitorMiss.Tests.properties.xml");
    /// <summary>
    /// Runs once for the class, so every test shares one platform and one temporary properties
    /// file.
    /// </summary>
    static GameTests() => Platform.Init(propertiesFile);

    readonly List<string> alerts = new List<string>();

    public GameTests()
    {
        // Removes properties saved by an earlier test, so language and other stored values start
        // unset.
        File.Delete(propertiesFile);
        MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => alerts.Add(alert.Title + ": " + alert.Message));
    }

    static App Start() => Platform.Start();
    static Page Current => Application.Current.MainPage;
    /// <summary>
    /// Find returns null when no control matches, so a wrong word fails the test with a null
    /// reference rather than being skipped.
    /// </summary>
    static void Tap(string word) => Program.Find(Current, word).SendClicked();
    static T Named<T>(string name) where T : Element => (T)Current.FindByName(name);
    static string Text(string name) => Named<Label>(name).Text;
    /// <summary>
    /// Reads Practice's private field "secret" by reflection, so the current page must be a
    /// Practice or GetValue throws.
    /// </summary>
    static string Secret() => (string)typeof(Practice).GetField("secret", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Current);
    static void Enter(string digits) { foreach (char digit in digits) Tap(digit.ToString()); }
    /// <summary>
    /// Skips the history layout's first child and casts every later child to Label, one row per
    /// scored guess.
    /// </summary>
    static string[] History() => Named<StackLayout>("history").Children.Skip(1).Select(row => ((Label)row).Text).ToArray();

    [Fact]
    public void FirstLaunchOpensTheMenuInEnglish()
    {
        var app = Start();
        Assert.IsType<MainPage>(app.MainPage);
        // The tests show that "1" is stored for English and "2" for French.
        Assert.Equal("1", app.Properties["lang"]);
        Assert.Equal(Color.White, Named<Button>("en").TextColor);
        Assert.Equal(Color.Black, Named<Button>("fr").TextColor);
    }

    [Fact]
    public void LanguageChoiceIsSavedAndSurvivesARestart()
    {
        Start();
        Tap("fr");
        Assert.Equal(Color.White, Named<Button>("fr").TextColor);
        Assert.Equal(Color.Black, Named<Button>("en").TextColor);
        // A new App reads back the properties the previous one saved, which stands in for a
        // restart.
        var restarted = Start();
        Assert.Equal("2", restarted.Properties["lang"]);
        Assert.Equal(Color.White, Named<Button>("fr").TextColor);
        Tap("en");
        Assert.Equal("1", Start().Properties["lang"]);
        Assert.Equal(Color.White, Named<Button>("en").TextColor);
    }

    [Fact]
    public void HelpOpensInTheStoredLanguageAndGoesBack()
    {
        Start();
        Tap("h2p");
        Assert.IsType<how2play>(Current);
        Tap("goback.png");
        Assert.IsType<MainPage>(Current);
        Tap("fr");
        Tap("h2p");
        Assert.IsType<how2play_fr>(Current);
        Tap("goback.png");
        Assert.IsType<MainPage>(Current);
    }

    [Theory]
    [InlineData("normal", 4)]
    [InlineData("hard", 5)]
    public void ModeStartsAGameOfItsLengthAndGoesBack(string mode, int length)
    {
        Start();
        Tap("practice");
        Assert.IsType<mode>(Current);
        Tap("goback.png");
        Assert.IsType<MainPage>(Current);
        Tap("practice");
        Tap(mode);
        Assert.IsType<Practice>(Current);
        // Nine taps are made but only the mode's length is kept. In normal mode num reads 1234,
        // and n5 stays enabled because its tap was not taken.
        Enter("123456789");
        Assert.Equal("123456789".Substring(0, length), Text("num"));
        Assert.True(Named<Button>("n" + (length + 1)).IsEnabled);
        Tap("goback.png");
        Assert.IsType<mode>(Current);
    }

    [Theory]
    [InlineData("en", "Trys = ", "History", "Congratulations: You have won with 2 trys")]
    [InlineData("fr", "Tentatives = ", "Historique", "félicitations: Vous avez gagné avec 2 tentatives")]
    public void PracticeGameScoresGuessesAndAWinStartsANewGame(string language, string trys, string heading, string alert)
    {
        Start();
        Tap(language);
        Tap("practice");
        Tap("normal");
        Assert.Equal(trys + "0", Text("lb"));
        string secret = Secret();
        // Reversing distinct digits of even length moves every digit off its place, e.g. secret
        // 1234 gives 4321, so this guess scores H=0 M=4.
        string miss = new string(secret.Reverse().ToArray());
        Enter(miss);
        Tap("go");
        Assert.Equal(new[] { miss + " H=0 M=4" }, History());
        Assert.Equal(trys + "1", Text("lb"));
        Assert.Equal(heading, Text("his"));
        Assert.Equal("", Text("num"));
        var game = Current;
        Enter(secret);
        Tap("go");
        // Only the win shows an alert. It replaces the page with a fresh game, whose tries restart
        // at 0 and which keeps the normal length of 4.
        Assert.Equal(new[] { alert }, alerts);
        Assert.NotSame(game, Current);
        Assert.Equal(trys + "0", Text("lb"));
        Enter("123456789");
        Assert.Equal(4, Text("num").Length);
    }

    [Fact]
    public void HitsAreRightPlacesAndMissesAreDigitsElsewhere()
    {
        Start();
        Tap("practice");
        Tap("hard");
        string secret = Secret();
        // A secret of 5 distinct digits from 1 to 9 leaves at least four digits unused, so First
        // always finds one.
        string absent = "123456789".First(digit => !secret.Contains(digit)).ToString();
        // Example: secret 12345 with absent 6 gives 21346. Places 3 and 4 are hits, 2 and 1 sit
        // elsewhere as misses, and 6 scores nothing.
        string guess = secret.Substring(1, 1) + secret.Substring(0, 1) + secret.Substring(2, 2) + absent;
        Enter(guess);
        Tap("go");
        Assert.Equal("Hit = 2", Text("hit"));
        Assert.Equal("Miss = 2", Text("miss"));
        Assert.Equal(new[] { guess + " H=2 M=2" }, History());
    }

    [Fact]
    public void SecretHasDistinctDigitsOfTheModeLength()
    {
        Start();
        foreach (var mode in new[] { 1, 2 })
            for (int game = 0; game < 50; game++)
            {
                // Builds Practice directly with mode 1 or 2, whose secret length is mode + 3, i.e.
                // 4 or 5. Fifty games per mode sample the random choice.
                Application.Current.MainPage = new Practice(mode);
                string secret = Secret();
                Assert.Equal(mode + 3, secret.Length);
                Assert.Equal(secret.Length, secret.Distinct().Count());
                Assert.DoesNotContain('0', secret);
            }
    }

    [Fact]
    public void ShortGuessIsNotScoredAndClearEnablesTheDigitsAgain()
    {
        Start();
        Tap("practice");
        Tap("normal");
        Enter("123");
        // A guess shorter than the mode's length is neither scored nor cleared. The entered digits
        // stay disabled, as n1 shows.
        Tap("go");
        Assert.Equal("123", Text("num"));
        Assert.Equal("Trys = 0", Text("lb"));
        Assert.Empty(History());
        Assert.False(Named<Button>("n1").IsEnabled);
        // Clear empties the entry and re-enables all nine digit buttons.
        Tap("clear");
        Assert.Equal("", Text("num"));
        Assert.True(Enumerable.Range(1, 9).All(digit => Named<Button>("n" + digit).IsEnabled));
    }
}
