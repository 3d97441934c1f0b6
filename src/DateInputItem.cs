namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item that takes a date as input.
	/// </summary>
	public class DateInputItem : InputItem
	{
		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		protected Date value;

		/// <summary>
		/// Initializes an instance of the DateInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public DateInputItem(string inputId, string title) :base (inputId, title)
		{
		}

		/// <summary>
		/// Initializes an instance of the DateInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public DateInputItem(string inputId, string title, string subtitle) : base (inputId, title, subtitle)
		{
		}

		/// <summary>
		/// Initializes an instance of the DateInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="defaultValue">The default value of the input item.</param>
		public DateInputItem(string inputId, string title, string subtitle, Date defaultValue) : base (inputId, title, subtitle)
		{
			this.value = defaultValue;
		}

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		public Date Value
		{
			get{return this.value;}
			set{this.value = value;}
		}
	}
}
