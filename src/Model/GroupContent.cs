using System.Collections.ObjectModel;

namespace Controls02.Model
{
    /// <summary>
    /// Observable list of Content items with an optional title; MainPage fills one and reads items
    /// by index.
    /// </summary>
    public class GroupContent : ObservableCollection<Content>
    {
        public string Title { get; set; }
    }
}
