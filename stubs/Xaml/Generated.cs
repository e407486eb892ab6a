// Stands in for what the XAML compiler generates from App.xaml and MainPage.xaml.
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Controls02
{
    partial class App
    {
        static void Main() => Application.Start(p => new App());
    }

    partial class MainPage : Page
    {
        private Hub TheHub;
        private HubSection HeroHubSection;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new System.Uri("ms-appx:///MainPage.xaml"));
            TheHub = (Hub)FindName("TheHub");
            HeroHubSection = (HubSection)FindName("HeroHubSection");
        }
    }
}
