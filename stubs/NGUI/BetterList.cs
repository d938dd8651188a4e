// Stand-in for NGUI: BetterList<T>, a growable list with a public size.
using System.Collections.Generic;

public class BetterList<T>
{
    readonly List<T> items = new List<T>();

    public int size { get { return items.Count; } }

    public T this[int i] { get { return items[i]; } set { items[i] = value; } }

    public void Add(T item) { items.Add(item); }

    public void Clear() { items.Clear(); }

    // Removes and returns the last item, or the default when empty.
    public T Pop()
    {
        if (items.Count == 0) return default(T);
        T item = items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return item;
    }
}
