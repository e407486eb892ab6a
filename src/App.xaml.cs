/*
 * Launches the app: the window's content Frame navigates to MainPage with the launch arguments,
 * and then the window is activated.
 */
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Controls02
{
    /// <summary>
    /// Starts the app: shows MainPage in the window's frame.
    /// </summary>
    sealed partial class App : Application
    {
        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            Frame rootFrame = Window.Current.Content as Frame;

            // A frame that is already the window's content is reused, and a new one is made only
            // when none is there.
            if (rootFrame == null)
            {
                rootFrame = new Frame();
                Window.Current.Content = rootFrame;
            }

            rootFrame.Navigate(typeof(MainPage), e.Arguments);
            Window.Current.Activate();
        }
    }
}
