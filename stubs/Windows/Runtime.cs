// Stand-in for the Windows Runtime types that src/ names outside Windows.UI.Xaml(.Controls).
namespace Windows.ApplicationModel.Activation
{
    public record LaunchActivatedEventArgs(string Arguments);
}

namespace Windows.UI.Xaml.Navigation
{
    public record NavigationEventArgs(object Parameter);
}

namespace Windows.UI.Popups
{
    public record MessageDialog(string Content)
    {
        /// <summary>
        /// Completes at once after printing, unlike Windows, where it waits for the user's choice.
        /// </summary>
        public Task ShowAsync() { Xaml.Host.Print("dialog: " + Content); return Task.CompletedTask; }
    }
}

namespace Windows.Foundation.Collections
{
    public interface IMapChangedEventArgs<K> { K Key { get; } }
    public delegate void MapChangedEventHandler<K, V>(IObservableMap<K, V> sender, IMapChangedEventArgs<K> @event);
    public interface IObservableMap<K, V> : IDictionary<K, V> { event MapChangedEventHandler<K, V> MapChanged; }
}
