/*
 * Registers this program with the cloud service and answers the service's requests until Enter is
 * pressed, then stops it. Details() and Page() build the groups of items sent back when a device
 * asks for the details or for page 1. The input-changed handlers store each new value in a static
 * field, and Details() reads those fields, so the next details reply shows the values a device
 * last set. Command 1 sends a notification to all devices, and every other event is only printed.
 */
using System;
using ELLEDEX.Monitor.Cloud;

namespace Example
{
	/// <summary>
	/// A host program: it describes itself to the cloud service, answers its requests and prints
	/// each event it receives.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// These ids tie items to requests: the PageItem with PageId is answered in OnPageRequest,
		/// the CommandItem with NotifyCommandId is handled in OnCommandReceived, and PageCommandId
		/// is only printed, through OnPageCommandReceived.
		/// </summary>
		const int PageId = 1;
		const int NotifyCommandId = 1;
		const int PageCommandId = 2;

		/// <summary>
		/// The handlers need this shared instance to reply, since the request events do not pass
		/// it.
		/// </summary>
		static Service s_service;
		static string s_text = "hello";
		static int s_number = 42;
		static Date s_date = new Date(2026, 12, 31);
		static Time s_time = new Time(9, 30);
		static ELLEDEX.Monitor.Cloud.DateTime s_dateTime = new ELLEDEX.Monitor.Cloud.DateTime(2026, 12, 31, 23, 59);
		/// <summary>
		/// This holds the id of the picked PickListItem, not its position, so 2 selects "Medium" in
		/// Details().
		/// </summary>
		static int s_pickListItemId = 2;

		static void Main(string[] args)
		{
			// The fourth argument, a dedicated server name, is optional; when it is left out,
			// Start receives null.
			if (args.Length < 3)
			{
				Console.WriteLine("Usage: Example.exe USERNAME PASSWORD API_KEY [DEDICATED_SERVER_NAME]");
				return;
			}

			s_service = new Service("Example host", "Examples", "The library's example program", true);
			s_service.OnExceptionOccurred += ex => Console.WriteLine("Exception: " + ex.Message);
			s_service.OnDetailsRequest += () =>
			{
				Console.WriteLine("Details requested");
				// The groups are rebuilt on each request, so the reply carries the current values
				// of the static fields.
				s_service.SetDetails(Details());
			};
			s_service.OnPageRequest += (pageId, device) =>
			{
				Console.WriteLine("Page " + pageId + " requested by " + device);
				// Requests for any other page id get no reply.
				if (pageId == PageId)
					s_service.SetPageDetails(pageId, Page());
			};
			s_service.OnCommandReceived += (commandId, device) =>
			{
				Console.WriteLine("Command " + commandId + " from " + device);
				if (commandId == NotifyCommandId)
					s_service.SendNotificationToAllDevices("The example was asked to notify", NotificationPriority.ELEVATED);
			};
			s_service.OnPageCommandReceived += (pageId, commandId, device) => Console.WriteLine("Command " + commandId + " on page " + pageId + " from " + device);
			s_service.OnTextInputValueChanged += (inputId, value) => { s_text = value; Print(inputId, value); };
			s_service.OnNumericInputValueChanged += (inputId, value) => { s_number = value; Print(inputId, value); };
			s_service.OnDateInputValueChanged += (inputId, value) => { s_date = value; Print(inputId, value); };
			s_service.OnTimeInputValueChanged += (inputId, value) => { s_time = value; Print(inputId, value); };
			s_service.OnDateTimeInputValueChanged += (inputId, value) => { s_dateTime = value; Print(inputId, value); };
			s_service.OnPickListInputValueChanged += (inputId, value) => { s_pickListItemId = value; Print(inputId, value); };

			// All handlers are attached before Start, so they are in place when the first requests
			// arrive. Start reports failures through OnExceptionOccurred instead of throwing,
			// which is why Started is checked next.
			s_service.Start(args[0], args[1], args[2], args.Length > 3 ? args[3] : null);
			if (!s_service.Started)
				return;
			Console.WriteLine("Started as device " + s_service.InstanceIdentifier + "; press Enter to stop");
			Console.ReadLine();
			s_service.Stop();
			Console.WriteLine("Stopped");
		}

		static void Print(string inputId, object value)
		{
			Console.WriteLine("Input " + inputId + " = " + value);
		}

		static Groups Details()
		{
			Group status = new Group("Status");
			status.Items.Add(new SimpleItem("State", "Running", SimpleItemStyle.INFORMATION));
			status.Items.Add(new PageItem(PageId, "More", "A page of its own"));
			status.Items.Add(new CommandItem(NotifyCommandId, "Notify", "Sends a notification"));

			PickListItems levels = new PickListItems();
			levels.Add(new PickListItem(1, "Low"));
			levels.Add(new PickListItem(2, "Medium"));
			levels.Add(new PickListItem(3, "High"));

			Group settings = new Group("Settings");
			settings.Items.Add(new TextInputItem("text", "Text", null, s_text));
			settings.Items.Add(new NumberInputItem("number", "Number", null, s_number));
			settings.Items.Add(new DateInputItem("date", "Date", null, s_date));
			settings.Items.Add(new TimeInputItem("time", "Time", null, s_time));
			settings.Items.Add(new DateTimeInputItem("datetime", "Date and time", null, s_dateTime));
			// FindListItemWithId gives null for an id that levels does not hold, so such a stored
			// id would pass no selected item.
			settings.Items.Add(new PickListInputItem("level", "Level", null, levels, levels.FindListItemWithId(s_pickListItemId)));

			Groups groups = new Groups();
			groups.Add(status);
			groups.Add(settings);
			return groups;
		}

		static Groups Page()
		{
			Group page = new Group("On the page");
			page.Items.Add(new SimpleItem("Note", "Shown on page " + PageId, SimpleItemStyle.WARNING));
			// A command on this page arrives through OnPageCommandReceived together with PageId,
			// not through OnCommandReceived.
			page.Items.Add(new CommandItem(PageCommandId, "Page command"));

			Groups groups = new Groups();
			groups.Add(page);
			return groups;
		}
	}
}
