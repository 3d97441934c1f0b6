namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Represents an item that takes a number as input.
	/// </summary>
	public class NumberInputItem : InputItem
	{
		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		protected int value;

		/// <summary>
		/// Initializes an instance of the NumberInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		public NumberInputItem(string inputId, string title) :base (inputId, title)
		{
		}

		/// <summary>
		/// Initializes an instance of the NumberInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public NumberInputItem(string inputId, string title, string subtitle) : base (inputId, title, subtitle)
		{
		}

		/// <summary>
		/// Initializes an instance of the NumberInputItem class.
		/// </summary>
		/// <param name="inputId">An unique id for this item.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="defaultValue">The default value of the input item.</param>
		public NumberInputItem(string inputId, string title, string subtitle, int defaultValue) : base (inputId, title, subtitle)
		{
			// The other constructors leave the value at 0, the default for int.
			this.value = defaultValue;
		}

		/// <summary>
		/// Gets or sets the value of the input item.
		/// </summary>
		public int Value
		{
			// Any int is accepted. No range is enforced by the constructor or the setter.
			get{return this.value;}
			// The field needs the this prefix because the setter's implicit parameter is also
			// named value.
			set{this.value = value;}
		}
	}
}
