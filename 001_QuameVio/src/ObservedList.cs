using System;
using System.Collections.Generic;

[Serializable]
public class ObservedList<T> : List<T>
{
	/// <summary>
	/// Starts with an empty handler so Invoke needs no null check when nobody subscribes.
	/// </summary>
	public event Action<int> Changed = a => { };

	/// <summary>
	/// These members hide List&lt;T&gt; rather than override it, so calls made through a
	/// List&lt;T&gt; reference reach the base methods directly.
	/// </summary>
	public new void Add(T item)
	{
		base.Add(item);
	}

	public new void Remove(T item)
	{
		base.Remove(item);
	}

	public new void AddRange(IEnumerable<T> collection)
	{
		base.AddRange(collection);
	}

	public new void RemoveRange(int index, int count)
	{
		base.RemoveRange(index, count);
	}

	public new void Clear()
	{
		base.Clear();
	}

	public new void Insert(int index, T item)
	{
		base.Insert(index, item);
	}

	public new void InsertRange(int index, IEnumerable<T> collection)
	{
		base.InsertRange(index, collection);
	}

	public new void RemoveAll(Predicate<T> match)
	{
		base.RemoveAll(match);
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
