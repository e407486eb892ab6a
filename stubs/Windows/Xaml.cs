// Stand-in for Windows.UI.Xaml and for the host that Windows is, as the README says.
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Windows.ApplicationModel.Activation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Controls;

namespace Windows.UI.Xaml;

public record struct Size(double Width, double Height);

public record SizeChangedEventArgs(Size NewSize);

public class FrameworkElement
{
    public string Name { get; set; }
    public object DataContext { get; set; }
    public double Width { get; set { field = value; if (Name != null) Host.Print($"{Name}.Width = {value}"); } }
    public event EventHandler<SizeChangedEventArgs> SizeChanged;
    /// <summary>
    /// Each layout raises this for every element with the window's bounds, even when nothing
    /// changed, while Windows raises SizeChanged with each element's own size and only when that
    /// size changes.
    /// </summary>
    internal void Resize(Size size) => SizeChanged?.Invoke(this, new(size));
}

public class Window
{
    public static Window Current { get; } = new();
    public object Content { get; set; }
    public Size Bounds { get; internal set; } = new(1366, 768);
    /// <summary>
    /// Does nothing here, whereas in Windows it shows the window and brings it to the foreground.
    /// </summary>
    public void Activate() { }
}

public class Application
{
    static Application current;
    public Application() => current = this;
    protected internal virtual void OnLaunched(LaunchActivatedEventArgs args) { }
    /// <summary>
    /// Passes null to the callback and launches with empty Arguments, where Windows passes an
    /// ApplicationInitializationCallbackParams object and the real launch arguments.
    /// </summary>
    public static void Start(Action<object> callback) => Host.Run(() => { callback(null); current.OnLaunched(new("")); });
    /// <summary>
    /// Accepts only a Page here, whereas Windows loads XAML into any component object.
    /// </summary>
    public static void LoadComponent(object component, Uri resourceLocator) => Host.Load((Page)component, resourceLocator);
}

// The UI thread: runs what is posted to it, and a line of input while the app awaits nothing.
class Host : SynchronizationContext
{
    static readonly BlockingCollection<Action> queue = [];
    static int awaiting;
    public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
    public override void OperationStarted() => awaiting++;
    public override void OperationCompleted() => awaiting--;
    internal static void Print(string line) => Console.WriteLine(line);

    internal static void Run(Action start)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SetSynchronizationContext(new Host());
        queue.Add(start);
        for (string line = ""; line != null;)
            try
            {
                if (queue.Count > 0 || awaiting > 0) queue.Take()();
                else if ((line = Console.ReadLine()) != null) Act(line);
            }
            catch (Exception e) { Print("unhandled: " + e.Message); }
    }

    static void Act(string line)
    {
        var page = (Page)((Frame)Window.Current.Content).Content;
        var words = line.Split(' ', 2);
        var text = words.Length > 1 ? words[1] : "";
        var box = page.Elements.OfType<SearchBox>().FirstOrDefault();
        if (words[0] == "size")
        {
            var size = text.Split(' ').Select(double.Parse).ToArray();
            Window.Current.Bounds = new(size[0], size[1]);
            Layout(page);
        }
        else if (words[0] == "type") Print("suggestions: " + string.Join(", ", box.Type(text)));
        else if (words[0] == "search") box.Search(text);
        else if (words[0] == "click")
        {
            var command = page.Elements.OfType<Button>().First(b => b.Name == text).Command;
            if (command.CanExecute(null)) command.Execute(null); else Print(text + " is disabled");
        }
    }

    internal static void Load(Page page, Uri uri)
    {
        page.Elements.Add(page);
        Load(page, XDocument.Load(Path.Combine(AppContext.BaseDirectory, uri.AbsolutePath[1..])).Root, page, null);
    }

    // Creates the elements, with their names, headers, events and bindings.
    static void Load(Page page, XElement x, FrameworkElement element, Hub hub)
    {
        foreach (var a in element == null ? [] : x.Attributes())
        {
            var property = element.GetType().GetProperty(a.Name.LocalName);
            var binding = Regex.Match(a.Value, @"^\{Binding ([\w.]+), (RelativeSource=\{RelativeSource Self\}|ElementName=(\w+))\}$");
            if (binding.Success && (binding.Groups[3].Success ? binding.Groups[3].Value == page.Name : element == page))
                page.Bindings.Add(() => property.SetValue(element,
                    binding.Groups[1].Value.Split('.').Aggregate((object)page, (o, p) => o.GetType().GetProperty(p).GetValue(o))));
            else if (element.GetType().GetEvent(a.Name.LocalName) is { } e)
                e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, page, a.Value));
            else if (a.Name.LocalName is "Name" or "Header")
                property.SetValue(element, a.Value);
        }
        foreach (var c in x.Elements())
        {
            var type = typeof(Page).Assembly.GetType("Windows.UI.Xaml.Controls." + c.Name.LocalName);
            var child = type == null ? null : (FrameworkElement)Activator.CreateInstance(type);
            if (child != null) page.Elements.Add(child);
            if (child is HubSection section) hub.Sections.Add(section);
            Load(page, c, child, child as Hub ?? hub);
        }
    }

    internal static void Show(Page page)
    {
        page.Bindings.ForEach(b => b());
        if (page.DataContext is IObservableMap<string, object> map)
        {
            foreach (var entry in map) Print(entry.Key + " = " + Format(entry.Value));
            map.MapChanged += (m, e) => Print(e.Key + " = " + Format(m[e.Key]));
        }
        Layout(page);
    }

    static void Layout(Page page) => page.Elements.ForEach(e => e.Resize(Window.Current.Bounds));

    static string Format(object value) => value switch
    {
        null => "null",
        IConvertible => value.ToString(),
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => "{" + string.Join(", ", value.GetType().GetProperties().Select(p => p.Name + ": " + Format(p.GetValue(value)))) + "}",
    };
}
