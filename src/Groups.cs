using System.Collections.Generic;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents a group of monitor items.
	/// </summary>
	public sealed class Groups : System.Collections.IEnumerable
	{
		/// <summary>
		/// The list is also the lock object for Add, Remove and Clear. The indexer, Count and
		/// GetEnumerator read it without taking the lock.
		/// </summary>
		List<Group> m_innerList = new List<Group>();

		/// <summary>
		/// Initializes a new instance of the Groups Class.
		/// </summary>
		public Groups() {}
	
		/// <summary>
		/// Gets the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		/// <returns>The item.</returns>
		public Group this[int index]
		{
			get
			{
				return this.m_innerList[index];
			}
		}

		/// <summary>
		/// Gets the number of items in the group.
		/// </summary>
		public int Count
		{
			get
			{
				return this.m_innerList.Count;
			}
		}

		/// <summary>
		/// Adds an item to the group.
		/// </summary>
		/// <remarks>
		/// Group items are handled internally by PC Monitor. Modifying the group items
		/// manually may result in unexpected behavior.
		/// </remarks>
		/// <param name="group">The group item.</param>
		public void Add(Group group)
		{
			lock (m_innerList)
			{
				m_innerList.Add(group);
			}
		}

		/// <summary>
		/// Removes an item from the group.
		/// </summary>
		/// <remarks>
		/// Group items are handled internally by PC Monitor. Modifying the group items
		/// manually may result in unexpected behavior.
		/// </remarks>
		/// <param name="group">The group item.</param>
		public void Remove(Group group)
		{
			lock (m_innerList)
			{
				// Only the first matching entry is removed. A group that is not in the list is
				// ignored without an error.
				m_innerList.Remove(group);
			}
		}

		/// <summary>
		/// Removes all items from the group.
		/// </summary>
		/// <remarks>
		/// Group items are handled internally by PC Monitor. Modifying the group items
		/// manually may result in unexpected behavior.
		/// </remarks>
		public void Clear()
		{
			lock (m_innerList)
			{
				m_innerList.Clear();
				// Shrinks the backing array after clearing, so an emptied list does not keep its
				// old capacity.
				m_innerList.TrimExcess();
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the group.
		/// </summary>
		/// <returns>An enumerator that can iterate through the group.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// The enumerator walks the live list, so changing the list during a foreach makes the
			// next step throw.
			return this.m_innerList.GetEnumerator();
		}
    }
}
