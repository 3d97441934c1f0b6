using System;
using System.Collections.Generic;

namespace ELLEDEX.Monitor.Cloud
{
	//---------------------------------------------------------------------------
	/// <summary>
	/// Represents an item to be displayed in the main monitor interface.
	/// </summary>
	public abstract class Item
	{
		string m_title;
		string m_subtitle;
		object m_tag;

		/// <summary>
		/// Initializes an instance of the Item class.
		/// </summary>
		/// <param name="title">The title of the item.</param>
		public Item(string title) : this (title, null)
		{}

		/// <summary>
		/// Initializes an instance of the Item class.
		/// </summary>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public Item(string title, string subtitle)
		{
			this.m_title = title;
			this.m_subtitle = subtitle;
		}

		/// <summary>
		/// Gets or sets the title for this item.
		/// </summary>
		public string Title
		{
			get{return this.m_title;}
			set{this.m_title = value;}
		}

		/// <summary>
		/// Gets or sets the subtitle for this item.
		/// </summary>
		public string Subtitle
		{
			get{return this.m_subtitle;}
			set{this.m_subtitle = value;}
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
			// The title is returned as is, so an item with a null title gives null here.
			return this.m_title;
		}
	}
	
	//---------------------------------------------------------------------------
	/// <summary>
	/// Represents a list of items to be displayed in the main monitor interface.
	/// </summary>
	public sealed class Items : System.Collections.IEnumerable
	{
		/// <summary>
		/// Set once by the internal constructor, so each item list stays tied to the group it was
		/// created for.
		/// </summary>
		Group m_group;
		/// <summary>
		/// The list is also the lock object for Add, Remove, Clear, the Find methods and
		/// VerifyItem. The indexer, Count and GetEnumerator read it without the lock.
		/// </summary>
		List<Item> m_innerList = new List<Item>();

		/// <summary>
		/// Initializes an instance of the Items class.
		/// </summary>
		/// <param name="group">The group associated with this item list.</param>
		internal Items(Group group)
		{
			this.m_group = group;
		}

		/// <summary>
		/// Gets the group associated with the item list.
		/// </summary>
		public Group Group
		{
			get{return this.m_group;}
		}

		/// <summary>
		/// Gets the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		/// <returns>The item.</returns>
		public Item this[int index]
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
		/// <param name="item">The item.</param>
		public void Add(Item item)
		{
			// A null item, an unassigned id or a duplicate id throws before the list changes. The
			// check and the add hold one lock, so two threads cannot add the same id.
			lock (m_innerList)
			{
				// Verify that the item may be added to the list.
				this.VerifyItem(item);
			    m_innerList.Add(item);
			}
		}

		/// <summary>
		/// Removes an item from the group.
		/// </summary>
		/// <remarks>
		/// Group items are handled internally by PC Monitor. Modifying the group items
		/// manually may result in unexpected behavior.
		/// </remarks>
		/// <param name="item">The item.</param>
		public void Remove(Item item)
		{
			lock (m_innerList)
			{
				m_innerList.Remove(item);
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
				m_innerList.TrimExcess();
			}
		}
		
		/// <summary>
		/// Finds a page item within the group with the specified page id.
		/// </summary>
		/// <param name="pageId">The page id to search for.</param>
		/// <returns>An item, or null if no item matching the page id could be found.</returns>
		public PageItem FindPageItemWithId(int pageId)
		{
			lock (m_innerList)
			{
				foreach (Item item in this.m_innerList)
				{
					// Items of other types are skipped. VerifyItem keeps page ids unique, so at
					// most one entry can match.
					if (item is PageItem)
					{
						if (((PageItem) item).PageId == pageId)
							return (PageItem) item;
					}
				}
			}
			// Also reached when the list is empty or holds no page items.
			return null;
		}

		/// <summary>
		/// Finds a command item within the group with the specified command id.
		/// </summary>
		/// <param name="commandId">The command id to search for.</param>
		/// <returns>An item, or null if no item matching the command id could be found.</returns>
		public CommandItem FindCommandItemWithId(int commandId)
		{
			lock (m_innerList)
			{
				foreach (Item item in this.m_innerList)
				{
					if (item is CommandItem)
					{
						if (((CommandItem) item).CommandId == commandId)
							return (CommandItem) item;
					}
				}
			}
			return null;
		}

		//	Helper method.
		private void VerifyItem(Item item)
		{
			if (item == null)
				throw new Exception("Attempted to add null item.");
			
			// For an item that is neither a page nor a command, id stays 0 and both flags stay
			// false. Such an item is added without any duplicate check.
			int id = 0;
			bool isPage = false, isCommand = false;

			if (item is PageItem)
			{
				PageItem pageItem = (PageItem) item;
				// The PageItem constructor accepts a page id of 0, so 0 is rejected only here,
				// when the item is added.
				if (pageItem.PageId <= 0)
					throw new Exception("All items of type Page must have a page id value assigned.");
				isPage = true;
				id = pageItem.PageId;
			}
			else if (item is CommandItem)
			{
				CommandItem commandItem = (CommandItem) item;
				// A command id must be positive. Zero or a negative id throws.
				if (commandItem.CommandId <= 0)
					throw new Exception("All items of type Command must have a command id value assigned.");
				isCommand = true;
				id = commandItem.CommandId;
			}

			lock (m_innerList)
			{
				foreach (Item otherItem in this.m_innerList)
				{
					// Page ids and command ids are compared only within their own kind, so page 3
					// and command 3 may both be in the list.
					if (otherItem is PageItem && isPage)
					{
						if (((PageItem) otherItem).PageId == id)
							throw new Exception("Cannot add more than one page item with the same page id.");
					}
					else if (otherItem is CommandItem)
					{
						if (isCommand && ((CommandItem) otherItem).CommandId == id)
							throw new Exception("Cannot add more than one page item with the same command id.");
					}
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
