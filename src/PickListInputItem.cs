namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item that takes as input an item ina a pick list.
	/// </summary>
	public class PickListInputItem : InputItem
	{
		//	The items to be picked from.
		protected PickListItems items;

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		protected PickListItem value;

		/// <summary>
		/// Initializes an instance of the PickListInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public PickListInputItem(string inputId, string title, PickListItems items) : base (inputId, title)
		{
			// The list is stored by reference without a null check. Later changes made through the
			// list are seen by this item.
			this.items = items;
		}

		/// <summary>
		/// Initializes an instance of the PickListInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public PickListInputItem(string inputId, string title, string subtitle, PickListItems items) : base (inputId, title, subtitle)
		{
			this.items = items;
		}

		/// <summary>
		/// Initializes an instance of the PickListInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="items">The items to pick from.</param>
		/// <param name="defaultValue">The default value of the input item.</param>
		public PickListInputItem(string inputId, string title, string subtitle, PickListItems items, PickListItem defaultValue) : this (inputId, title, subtitle, items)
		{
			// The default value is not checked for null or for membership in the items list.
			this.value = defaultValue;
		}

		/// <summary>
		/// The items to pick from.
		/// </summary>
		public PickListItems Items
		{
			// There is no setter, so the list object is fixed after construction. Its contents can
			// still change through its Add, Remove and Clear methods.
			get{return this.items;}
		}

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		public PickListItem Value
		{
			get{return this.value;}
			// Any pick list item may be assigned, including null or one that is not in Items.
			set{this.value = value;}
		}
	}
}
