/*
 * Builds a hub page that loads a list of images from a web XML feed into a dictionary view model,
 * and adapts its layout to the window width. The constructor sets the loading flag and the resize
 * rule, and subscribes the load handler. When that handler runs, it publishes the first, the rest
 * and a featured image, then clears the flag. Search box handlers offer numbered suggestions and
 * echo submitted queries in a dialog.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Controls02.Common;
using Controls02.Model;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Controls02
{
    public sealed partial class MainPage
    {
        private NavigationHelper navigationHelper;
        private ObservableDictionary defaultViewModel;

        /// <summary>
        /// This can be changed to a strongly typed view model.
        /// </summary>
        public ObservableDictionary DefaultViewModel
        {
            get { return this.defaultViewModel; }
        }

        /// <summary>
        /// NavigationHelper is used on each page to aid in navigation and 
        /// process lifetime management
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        public MainPage()
        {
            this.defaultViewModel = new ObservableDictionary();

            this.InitializeComponent();

            this.navigationHelper = new NavigationHelper(this);
            this.navigationHelper.LoadState += navigationHelper_LoadState;
            
            // Stays true if loading fails, because only the success path clears it.
            this.DefaultViewModel["IsLoading"] = true;

            // Below 500 pixels the hub stacks its sections vertically and the hero section takes
            // the full width; otherwise the hub scrolls horizontally and the hero section takes
            // two thirds of the window, e.g. 1366 gives about 910.67.
            TheHub.SizeChanged += (sender, e) =>
            {
                if (e.NewSize.Width < 500)
                {
                    TheHub.Orientation = Orientation.Vertical;
                    HeroHubSection.Width = e.NewSize.Width;
                }
                else
                {
                    TheHub.Orientation = Orientation.Horizontal;
                    HeroHubSection.Width = (Window.Current.Bounds.Width * 2) / 3;
                }                
            };
        }

        /// <summary>
        /// Every failure, whether network, XML parsing or a missing element, lands in the catch,
        /// which shows only the exception message.
        /// </summary>
        private async void navigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    string resultString = await httpClient.GetStringAsync("http://www.bing.com/HPImageArchive.aspx?format=xml&idx=0&n=15&mkt=en-US");

                    XDocument xDoc = XDocument.Parse(resultString);

                    GroupContent firstGroup = new GroupContent();

                    foreach (var content in xDoc.Descendants("image").Select(x => new Content()
                    {
                        Url = "http://www.bing.com/" + x.Element("url").Value,
                        Title = x.Element("copyright").Value
                    }))
                    {
                        firstGroup.Add(content);
                    }

                    DefaultViewModel["FirstImage"] = firstGroup[0];
                    // This is a lazy query over the group, so Images excludes only the first item
                    // and is re-read whenever it is enumerated.
                    DefaultViewModel["Images"] = firstGroup.Skip(1);
                    // This needs at least six images; the featured item is the sixth and also
                    // appears in Images.
                    DefaultViewModel["FeaturedImage"] = firstGroup[5];

                    // Lists the headers of the hub sections, skipping sections that have no
                    // header.
                    DefaultViewModel["Groups"] = TheHub.Sections.Select(x => x.Header).Where(x => x != null);

                    DefaultViewModel["IsLoading"] = false;
                }
            }
            catch (Exception ex)
            {
                await new Windows.UI.Popups.MessageDialog(ex.Message).ShowAsync();
            }
        }

        #region Navigation support

        /// The methods provided in this section are simply used to allow
        /// NavigationHelper to respond to the page's navigation methods.
        /// 
        /// Page specific logic should be placed in event handlers for the  
        /// <see cref="NavigationHelper.LoadState"/>
        /// and <see cref="NavigationHelper.SaveState"/>.
        /// The navigation parameter is available in the LoadState method 
        /// in addition to page state preserved during an earlier session.

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Forwards navigation so the helper can raise LoadState, which the constructor
            // subscribed to in advance.
            navigationHelper.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedFrom(e);
        }

        #endregion

        private void SearchBox_SuggestionsRequested(SearchBox sender, SearchBoxSuggestionsRequestedEventArgs args)
        {
            // Suggestions appear only once the query has at least four characters; for "cats" they
            // are "cats 0" through "cats 4".
            if (args.QueryText.Length > 3)
            {
                for (int i = 0; i < 5; i++)
                {
                    args.Request.SearchSuggestionCollection.AppendQuerySuggestion(args.QueryText + " " + i);
                }
            }            
        }

        private async void SearchBox_QuerySubmitted(SearchBox sender, SearchBoxQuerySubmittedEventArgs args)
        {
            // Shows the submitted text after a fixed prefix and performs no actual search.
            await new Windows.UI.Popups.MessageDialog("Hai cercato: " + args.QueryText).ShowAsync();
        }
    }
}
