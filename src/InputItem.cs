namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// An item that requires input.
	/// </summary>
	/// <remarks>
	/// This type is abstract and you should not attempt to create an instance of it directly.
	/// </remarks>
    public abstract class InputItem : Item
	{
		string m_inputId;

		/// <summary>
		/// Initializes an instance of the InputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public InputItem(string inputId, string title) : this (inputId, title, null)
		{}
		/// <summary>
		/// Initializes an instance of the InputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public InputItem(string inputId, string title, string subtitle) : base(title, subtitle)
		{
			// The id is stored as given. This class does not check it for null or for uniqueness.
			this.m_inputId = inputId;
		}

		/// <summary>
		/// Gets or sets the input id of the item.
		/// </summary>
		/// <remarks>
		/// Input ids should be unique with respect to a monitor particular monitor plugin, i.e.
		/// two items should not have the same input id within the same monitor.
		/// </remarks>
		public string InputId
		{
			get {return this.m_inputId;}
			// The id may be changed at any time, and nothing here rechecks it against other items.
			set {this.m_inputId = value;}
		}
	}
}
