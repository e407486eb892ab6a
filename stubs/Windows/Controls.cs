// Stand-in for the Windows.UI.Xaml.Controls types that src/ and its .xaml files use.
using System.Windows.Input;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Controls;

public enum Orientation { Vertical, Horizontal }

public class Page : FrameworkElement
{
    internal readonly List<FrameworkElement> Elements = [];
    internal readonly List<Action> Bindings = [];
    public Frame Frame { get; internal set; }
    public object FindName(string name) => Elements.Find(e => e.Name == name);
    protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
    protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }
}

public class Frame
{
    readonly Stack<Page> back = new();
    public object Content { get; private set; }
    public bool CanGoBack => back.Count > 0;
    /// <summary>
    /// Here GoBack only puts the previous page back as Content and calls neither OnNavigatedFrom
    /// nor OnNavigatedTo, unlike the Windows Frame, which raises both.
    /// </summary>
    public void GoBack() => Content = back.Pop();

    /// <summary>
    /// This returns nothing, whereas the Windows Frame's Navigate returns a bool.
    /// </summary>
    public void Navigate(Type pageType, object parameter)
    {
        var page = (Page)Activator.CreateInstance(pageType);
        page.Frame = this;
        if (Content is Page from) { from.OnNavigatedFrom(new(parameter)); back.Push(from); }
        Content = page;
        page.OnNavigatedTo(new(parameter));
        Host.Show(page);
    }
}

public class Hub : FrameworkElement
{
    public List<HubSection> Sections { get; } = [];
    public Orientation Orientation { get; set { field = value; Host.Print($"{Name}.Orientation = {value}"); } }
}

public class HubSection : FrameworkElement { public object Header { get; set; } }

public class Button : FrameworkElement { public ICommand Command { get; set; } }

public class SearchBox : FrameworkElement
{
    public event Action<SearchBox, SearchBoxSuggestionsRequestedEventArgs> SuggestionsRequested;
    public event Action<SearchBox, SearchBoxQuerySubmittedEventArgs> QuerySubmitted;

    internal SearchSuggestionCollection Type(string text)
    {
        var args = new SearchBoxSuggestionsRequestedEventArgs(text);
        SuggestionsRequested?.Invoke(this, args);
        return args.Request.SearchSuggestionCollection;
    }

    internal void Search(string text) => QuerySubmitted?.Invoke(this, new(text));
}

public record SearchBoxQuerySubmittedEventArgs(string QueryText);

public record SearchBoxSuggestionsRequestedEventArgs(string QueryText)
{
    public SearchSuggestionsRequest Request { get; } = new(new());
}

public record SearchSuggestionsRequest(SearchSuggestionCollection SearchSuggestionCollection);

public class SearchSuggestionCollection : List<string> { public void AppendQuerySuggestion(string text) => Add(text); }
