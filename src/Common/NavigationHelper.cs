using System;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Controls02.Common
{
    /// <summary>
    /// Raises LoadState when its page is navigated to, and goes back in the page's frame.
    /// </summary>
    public class NavigationHelper
    {
        public event EventHandler<LoadStateEventArgs> LoadState;

        public RelayCommand GoBackCommand { get; private set; }

        public NavigationHelper(Page page)
        {
            this.GoBackCommand = new RelayCommand(() => page.Frame.GoBack(), () => page.Frame != null && page.Frame.CanGoBack);
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (this.LoadState != null)
            {
                this.LoadState(this, new LoadStateEventArgs { NavigationParameter = e.Parameter });
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            // No page saves state, so there is nothing to hand on.
        }
    }

    public class LoadStateEventArgs : EventArgs
    {
        public object NavigationParameter { get; set; }
    }
}
