using System;
using System.Collections.Generic;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item to pick from.
	/// </summary>
	public class PickListItem
	{
		/// <summary>
		/// Read-only after construction, so a duplicate check made when the item is added stays
		/// valid.
		/// </summary>
		int m_id;
		string m_name;
		string m_description;
		object m_tag;

		/// <summary>
		/// Initializes an instance of the PickListItem class.
		/// </summary>
		/// <param name="id">An id for this pick list item.</param>
		/// <param name="name">The name of the pick list item.</param>
		public PickListItem(int id, string name) : this (id, name, string.Empty)
		{
		}

		/// <summary>
		/// Initializes an instance of the PickListItem class.
		/// </summary>
		/// <param name="id">An unique id for this pick list item.</param>
		/// <param name="name">The name of the pick list item.</param>
		/// <param name="description">A description of the pick list item.</param>
		public PickListItem(int id, string name, string description)
		{
			this.m_id = id;
			this.m_name = name;
			this.m_description = description;
		}

		/// <summary>
		/// Gets the id of the pick list item.
		/// </summary>
		/// <remarks>
		/// Pick list ids should be unique within a pick list. When
		/// modifying existing pick lists (e.g. modfying pick lists provided in the 
		/// OnRun method), you should take care to ensure that this behavior is adhered to.
		/// </remarks>
		public int Id
		{
			get{return this.m_id;}
		}

		/// <summary>
		/// Gets or sets the name of the pick list item.
		/// </summary>
		public string Name
		{
			get{return this.m_name;}
			set{this.m_name = value;}
		}

		/// <summary>
		/// Gets or sets the description of the pick list item.
		/// </summary>
		public string Description
		{
			get{return this.m_description;}
			set{this.m_description = value;}
		}

		/// <summary>
		/// Gets or sets a user-defined data object associated with the item.
		/// </summary>
		public object Tag
		{
			get{return this.m_tag;}
			set{this.m_tag = value;}
		}
		
		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns the id, not the name. For example, an item with id 7 and name "High" gives
			// "7".
			return this.m_id.ToString();
		}
	}

	/// <summary>
	/// Represents a list of items to pick from.
	/// </summary>
	public sealed class PickListItems : System.Collections.IEnumerable
	{
		/// <summary>
		/// The list is also the lock object for Add, Remove, Clear, FindListItemWithId and
		/// VerifyItem.
		/// </summary>
		List<PickListItem> m_innerList = new List<PickListItem>();

		/// <summary>
		/// Initializes an instance of the PickListItems class.
		/// </summary>
		public PickListItems()
		{}

		/// <summary>
		/// Gets the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		/// <returns>The item.</returns>
		public PickListItem this[int index]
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
		/// Adds an item to the list.
		/// </summary>
		/// <param name="item">The item to add.</param>
		public void Add(PickListItem item)
		{
			// Throws for a null item, an id of zero or less, or an id already in the list. The
			// check and the add hold one lock, so two threads cannot add the same id.
			lock(m_innerList)
			{
				this.VerifyItem(item);
				this.m_innerList.Add(item);
			}
		}

		/// <summary>
		/// Removes an item from the list.
		/// </summary>
		/// <param name="item">The item to remove.</param>
		public void Remove(PickListItem item)
		{
			lock(m_innerList)
			{
				// PickListItem does not override Equals, so only this exact instance is removed.
				// Another instance with the same id stays in the list.
				this.m_innerList.Remove(item);
			}
		}

		/// <summary>
		/// Removes all the items from the list.
		/// </summary>
		public void Clear()
		{
			lock(m_innerList)
			{
				this.m_innerList.Clear();
				// Shrinks the backing array after clearing, so an emptied list does not keep its
				// old capacity.
				this.m_innerList.TrimExcess();
			}
		}

		/// <summary>
		/// Finds an item within the list with the specified id.
		/// </summary>
		/// <param name="itemId">The id of the item to search for.</param>
		/// <returns>An item, or null if no item matching the specified id could be found.</returns>
		public PickListItem FindListItemWithId(int itemId)
		{
			lock(m_innerList)
			{
				foreach (PickListItem item in this.m_innerList)
				{
					// Ids are unique in the list and always positive, so at most one item matches.
					// An itemId of zero or less always returns null.
					if (item.Id == itemId)
						return item;
				}
			}
			return null;
		}

		//	Helper method.
		private void VerifyItem(PickListItem item)
		{
			if (item == null)
				throw new Exception("Null item.");

			int id = item.Id;
			// The constructor accepts any int, so both 0 and negative ids are rejected only here.
			if (id <= 0)
				throw new Exception("An PickListItem must have a non-zero id.");

			lock (m_innerList)
			{
				foreach (PickListItem otherItem in this.m_innerList)
				{
					// Only ids are compared. Two items with the same name and different ids are
					// both accepted.
					if (otherItem.Id == id)
						throw new Exception("Cannot add more than one pick list item with the same id.");
				}
			}
		}

        /// <summary>
        /// Returns an enumerator that can iterate through the group.
        /// </summary>
        /// <returns>An enumerator that can iterate through the group.</returns>
        public System.Collections.IEnumerator GetEnumerator()
		{
			// The enumerator is not taken under the lock and walks the live list.
			return this.m_innerList.GetEnumerator();
		}
    }
}
