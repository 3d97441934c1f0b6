namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item that takes a date and a time as input.
	/// </summary>
	public class DateTimeInputItem : InputItem
	{
		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		protected DateTime value;

		/// <summary>
		/// Initializes an instance of the DateTimeInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public DateTimeInputItem(string inputId, string title) :base (inputId, title)
		{
		}

		/// <summary>
		/// Initializes an instance of the DateTimeInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public DateTimeInputItem(string inputId, string title, string subtitle) : base (inputId, title, subtitle)
		{
		}

		/// <summary>
		/// Initializes an instance of the DateTimeInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="defaultValue">The default value of the input item.</param>
		public DateTimeInputItem(string inputId, string title, string subtitle, DateTime defaultValue) : base (inputId, title, subtitle)
		{
			this.value = defaultValue;
		}

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		public DateTime Value
		{
			get{return this.value;}
			set{this.value = value;}
		}
	}
}
