namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// An item that shows a title and a subtitle in a style.
	/// </summary>
	public sealed class SimpleItem : Item
	{
		SimpleItemStyle m_style;

		/// <summary>
		/// Initializes an instance of the SimpleItem class.
		/// </summary>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		/// <param name="style">The style of the item.</param>
		public SimpleItem(string title, string subtitle, SimpleItemStyle style) : base (title, subtitle)
		{
			this.m_style = style;
		}

		/// <summary>
		/// Gets the style of the item.
		/// </summary>
		public SimpleItemStyle Style
		{
			get{return this.m_style;}
		}
	}
}
