using System;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// An item that sends a command when chosen in the interface.
	/// </summary>
	public sealed class CommandItem : Item
	{
		int m_commandId;

		/// <summary>
		/// Initializes an instance of the CommandItem class.
		/// </summary>
		/// <param name="commandId">The id of the command to send.</param>
		/// <param name="title">The title of the item.</param>
		public CommandItem(int commandId, string title) : this (commandId, title, null)
		{
		}

		/// <summary>
		/// Initializes an instance of the CommandItem class.
		/// </summary>
		/// <param name="commandId">The id of the command to send.</param>
		/// <param name="title">The title of the item.</param>
		/// <param name="subtitle">The subtitle of the item.</param>
		public CommandItem(int commandId, string title, string subtitle) : base (title, subtitle)
		{
			if (commandId < 0)
				throw new Exception("Invalid command id.");
			this.m_commandId = commandId;
		}

		/// <summary>
		/// Gets the id of the command to send.
		/// </summary>
		/// <remarks>
		/// Command ids should be unique within a monitor.
		/// </remarks>
		public int CommandId
		{
			get{return this.m_commandId;}
		}
	}
}
