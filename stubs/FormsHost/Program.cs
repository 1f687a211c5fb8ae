// Stand-in for the phone (not the real platform): starts the real App on the Platform stand-in,
// prints the page shown and reads taps, one a line.
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace FormsHost
{
    public static class Program
    {
        static void Main()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HitorMiss");
            Directory.CreateDirectory(folder);
            Platform.Init(Path.Combine(folder, "properties.xml"));
            var app = Platform.Start();
            Print(app.MainPage);
            string word;
            while ((word = Console.ReadLine()?.Trim()) != null && word != "quit")
            {
                var control = Find(app.MainPage, word);
                if (control == null)
                    Console.WriteLine($"Nothing here is named {word}");
                else
                    control.SendClicked();
                Print(app.MainPage);
            }
        }

        // The button or image button that word names by its x:Name, ClassId, Text or image file.
        public static IButtonController Find(Page page, string word)
        {
            return page.Descendants().OfType<IButtonController>().FirstOrDefault(control =>
            {
                var element = (Element)control;
                return new[] { element.StyleId, element.ClassId, (control as Button)?.Text, ((control as ImageButton)?.Source as FileImageSource)?.File }.Contains(word);
            });
        }

        static void Print(Page page)
        {
            Console.WriteLine($"== {page.GetType().Name}");
            foreach (var element in page.Descendants())
            {
                if (element is Label label)
                    Console.WriteLine($"Label: {label.Text}");
                else if (element is Button button)
                    Console.WriteLine($"Button: {button.Text}{(button.IsEnabled ? "" : " [disabled]")}{(button.TextColor == Color.White ? " [white]" : "")}");
                else if (element is ImageButton image)
                    Console.WriteLine($"ImageButton: {image.ClassId} {(image.Source as FileImageSource)?.File}");
            }
        }
    }
}
