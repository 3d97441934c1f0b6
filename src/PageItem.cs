using System;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// An item that links to a page in the interface.
	/// </summary>
	public sealed class PageItem : Item
	{
		int m_pageId;
		
		/// <summary>
		/// Initializes an instance of the PageItem class.
		/// </summary>
		/// <param name="pageId">The page id of the page to link to.</param>
		/// <param name="title">The title of the item.</param>
		public PageItem(int pageId, string title) : this (pageId, title, null)
		{
		}

		/// <summary>
		/// Initializes an instance of the PageItem class.
		/// </summary>
		/// <param name="pageId">The page id of the page to link to.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public PageItem(int pageId, string title, string subtitle) : base (title, subtitle)
		{
			// Only negative ids throw here. Id 0 passes, but Items.Add rejects it, so a page with
			// id 0 can never be placed in an item list.
			if (pageId < 0)
				throw new Exception("Invalid page id.");
			this.m_pageId = pageId;
		}

		/// <summary>
		/// Gets the page id of the page to link to.
		/// </summary>
		/// <remarks>
		/// Page ids should be unique within a monitor.
		/// </remarks>
		public int PageId
		{
			// There is no setter, so the id cannot change after an item is added. This keeps the
			// duplicate check in Items valid.
			get{return this.m_pageId;}
		}
	}
}
