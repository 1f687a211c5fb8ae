// Stand-in for the phone and Xamarin.Forms' Android platform (not the real platform): it gives
// Xamarin.Forms the services it asks of a platform, keeps Application.Properties in a file and
// shows each page and alert in a console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public class Platform : IPlatformServices, ISystemResourcesProvider, IDeserializer
    {
        readonly string propertiesFile;
        readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        Platform(string propertiesFile)
        {
            this.propertiesFile = propertiesFile;
        }

        // Sets up the platform's part once; properties are kept in propertiesFile.
        public static void Init(string propertiesFile)
        {
            var platform = new Platform(propertiesFile);
            Device.PlatformServices = platform;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
            DependencyService.RegisterSingleton<IDeserializer>(platform);
            // Each alert is printed and answered false at once, as if cancel were tapped, while
            // the real Android platform shows a dialog and waits for the user's choice.
            MessagingCenter.Subscribe<Page, AlertArguments>(platform, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"Alert: {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
        }

        // Starts the real App and shows its main page now and whenever it is replaced, as the platform does.
        public static Hit_or_Miss.App Start()
        {
            var app = new Hit_or_Miss.App();
            app.MainPage.IsPlatformEnabled = true;
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    app.MainPage.IsPlatformEnabled = true;
            };
            return app;
        }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(propertiesFile))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(propertiesFile))
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(propertiesFile))
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Always Light here, while the real platform follows the phone's theme setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        /// <summary>
        /// These members throw here, while on Android RuntimePlatform gives Device.Android and
        /// BeginInvokeOnMainThread and StartTimer run their callbacks.
        /// </summary>
        public string RuntimePlatform => throw new NotSupportedException();
        public void BeginInvokeOnMainThread(Action action) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    }
}
