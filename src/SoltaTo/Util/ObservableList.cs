/*
 * Wraps a private List<T> and reports changes through events: ItemAdded after each Add,
 * ItemRemoved after Remove deletes the first match, and only ListCleared on Clear. The get-only
 * indexer means items cannot be replaced without an event.
 */
using System;
using System.Collections.Generic;

namespace SoltaTo.Util
{
    /// <summary>
    /// A list that raises ItemAdded and ItemRemoved for each item added or removed, and
    /// ListCleared when it is cleared.
    /// </summary>
    public class ObservableList<T>
    {
        public class ListChangedEventArgs : EventArgs
        {
            public int index;
            public T item;

            public ListChangedEventArgs(int index, T item)
            {
                this.index = index;
                this.item = item;
            }
        }

        private List<T> list = new List<T>();

        public event EventHandler<ListChangedEventArgs> ItemAdded;
        public event EventHandler<ListChangedEventArgs> ItemRemoved;
        public event EventHandler<ListChangedEventArgs> ListChanged;
        public event EventHandler ListCleared;

        public int Count
        {
            get { return list.Count; }
        }

        public T this[int index]
        {
            get { return list[index]; }
        }

        public void Add(T item)
        {
            list.Add(item);
            // Raised after the add, so handlers already see the item. Its index is Count - 1, e.g.
            // 3 when the list held three items.
            if (ItemAdded != null)
                ItemAdded(this, new ListChangedEventArgs(list.Count - 1, item));
        }

        /// <summary>
        /// Removes the first item that matches; false when none does.
        /// </summary>
        public bool Remove(Predicate<T> match)
        {
            // If matches sit at indexes 1 and 2, only index 1 is removed and reported, and later
            // items shift down.
            int index = list.FindIndex(match);
            if (index < 0)
                return false;
            T item = list[index];
            list.RemoveAt(index);
            if (ItemRemoved != null)
                ItemRemoved(this, new ListChangedEventArgs(index, item));
            return true;
        }

        public void Clear()
        {
            // Handlers get no removed items, and the event fires even on an already empty list.
            list.Clear();
            if (ListCleared != null)
                ListCleared(this, EventArgs.Empty);
        }
    }
}
