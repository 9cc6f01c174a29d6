using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AppStandard.Model
{
    /// <summary>
    /// A list group with a header key, for grouped list views.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items) : base(items)
        {
            Key = key;
        }
    }
}
