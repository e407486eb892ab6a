using System.Collections.Generic;
using Windows.Foundation.Collections;

namespace Controls02.Common
{
    /// <summary>
    /// A dictionary that raises MapChanged when a key is set through its indexer, so that
    /// bindings to it update.
    /// </summary>
    public class ObservableDictionary : Dictionary<string, object>, IObservableMap<string, object>
    {
        private class ChangedEventArgs : IMapChangedEventArgs<string>
        {
            public string Key { get; set; }
        }

        public event MapChangedEventHandler<string, object> MapChanged;

        public new object this[string key]
        {
            get { return base[key]; }
            set
            {
                base[key] = value;
                if (this.MapChanged != null)
                {
                    this.MapChanged(this, new ChangedEventArgs { Key = key });
                }
            }
        }
    }
}
