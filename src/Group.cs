namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents a titled group of items to be displayed in the main monitor interface.
	/// </summary>
	public sealed class Group
	{
		string m_title;
		Items m_items;

		/// <summary>
		/// Initializes an instance of the Group class.
		/// </summary>
		/// <param name="title">The title of the group.</param>
		public Group(string title)
		{
			this.m_title = title;
			this.m_items = new Items(this);
		}

		/// <summary>
		/// Gets the title of the group.
		/// </summary>
		public string Title
		{
			get{return this.m_title;}
		}

		/// <summary>
		/// Gets the items of the group.
		/// </summary>
		public Items Items
		{
			get{return this.m_items;}
		}
	}
}
