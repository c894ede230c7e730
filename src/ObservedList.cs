using System;
using System.Collections.Generic;

[Serializable]
public class ObservedList<T> : List<T>
{
	/// <summary>
	/// Starts with an empty handler so Invoke needs no null check when nobody subscribes.
	/// Raised with the first index that an edit changed; after a removal it may be past the end.
	/// </summary>
	public event Action<int> Changed = a => { };

	/// <summary>
	/// These members hide List&lt;T&gt; rather than override it, so calls made through a
	/// List&lt;T&gt; reference reach the base methods directly.
	/// </summary>
	public new void Add(T item)
	{
		base.Add(item);
		Changed.Invoke(Count - 1);
	}

	public new void Remove(T item)
	{
		int index = IndexOf(item);
		if (index >= 0)
		{
			base.RemoveAt(index);
			Changed.Invoke(index);
		}
	}

	public new void AddRange(IEnumerable<T> collection)
	{
		int index = Count;
		base.AddRange(collection);
		Changed.Invoke(index);
	}

	public new void RemoveRange(int index, int count)
	{
		base.RemoveRange(index, count);
		Changed.Invoke(index);
	}

	public new void Clear()
	{
		base.Clear();
		Changed.Invoke(0);
	}

	public new void Insert(int index, T item)
	{
		base.Insert(index, item);
		Changed.Invoke(index);
	}

	public new void InsertRange(int index, IEnumerable<T> collection)
	{
		base.InsertRange(index, collection);
		Changed.Invoke(index);
	}

	public new void RemoveAll(Predicate<T> match)
	{
		int index = FindIndex(match);
		base.RemoveAll(match);
		if (index >= 0)
			Changed.Invoke(index);
	}

	public new T this[int index]
	{
		get { return base[index]; }
		// Raises Changed with the replaced index after the store, so handlers read the new value.
		set
		{
			base[index] = value;
			Changed.Invoke(index);
		}
	}
}
