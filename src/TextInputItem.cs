namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item that takes a text as input.
	/// </summary>
	public class TextInputItem : InputItem
	{
		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		protected string value;

		/// <summary>
		/// Initializes an instance of the TextInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public TextInputItem(string inputId, string title) :base (inputId, title)
		{
		}

		/// <summary>
		/// Initializes an instance of the TextInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public TextInputItem(string inputId, string title, string subtitle) : base (inputId, title, subtitle)
		{
		}

		/// <summary>
		/// Initializes an instance of the TextInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="defaultValue">The default value of the input item.</param>
		public TextInputItem(string inputId, string title, string subtitle, string defaultValue) : base (inputId, title, subtitle)
		{
			this.value = defaultValue;
		}

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		public string Value
		{
			get{return this.value;}
			set{this.value = value;}
		}
	}
}
