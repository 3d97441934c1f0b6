using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ELLEDEX.Monitor.Cloud.WebService;
using Stubs;
using Xunit;

namespace ELLEDEX.Monitor.Cloud.Tests
{
	/// <summary>
	/// A host's use of a Service, started against the stand-in cloud server.
	/// </summary>
	[Collection("stand-in")]
	public class ServiceTests : IDisposable
	{
		/// <summary>
		/// Command arguments start with this class name, separated from the other fields by "#!#",
		/// and page and command items carry it as PluginClassName.
		/// </summary>
		const string ClassName = "ELLEDEX.Monitor.Cloud.Service";

		readonly StandIn m_standIn;
		/// <summary>
		/// Every service a test made is stopped in Dispose, so its polling cannot go on into later
		/// tests.
		/// </summary>
		readonly List<Service> m_services = new List<Service>();
		readonly Events m_events = new Events();

		public ServiceTests(StandIn standIn)
		{
			m_standIn = standIn;
		}

		public void Dispose()
		{
			foreach (Service service in m_services)
				service.Stop();
		}

		Service Create(string name, string group = "Tests", string suffix = null)
		{
			// The last constructor argument is the suffix, which changes InstanceIdentifier (see
			// the identifier test).
			Service service = new Service(name, group, "A test device", true, suffix);
			service.OnExceptionOccurred += ex => m_events.Add("exception " + ex.Message);
			service.OnDetailsRequest += () => m_events.Add("details");
			service.OnCommandReceived += (id, device) => m_events.Add("command " + id + " " + device);
			service.OnPageRequest += (id, device) => m_events.Add("page " + id + " " + device);
			service.OnPageCommandReceived += (page, id, device) => m_events.Add("page command " + page + " " + id + " " + device);
			service.OnTextInputValueChanged += (id, value) => m_events.Add("text " + id + " " + value);
			service.OnNumericInputValueChanged += (id, value) => m_events.Add("number " + id + " " + value);
			// Dates and times are written as day.month.year and hour.minute, without zero padding,
			// so the tests can compare them as plain strings.
			service.OnDateInputValueChanged += (id, value) => m_events.Add("date " + id + " " + value.Day + "." + value.Month + "." + value.Year);
			service.OnTimeInputValueChanged += (id, value) => m_events.Add("time " + id + " " + value.Hour + "." + value.Minute);
			service.OnDateTimeInputValueChanged += (id, value) => m_events.Add("datetime " + id + " " + value.Day + "." + value.Month + "." + value.Year + " " + value.Hour + "." + value.Minute);
			service.OnPickListInputValueChanged += (id, value) => m_events.Add("picklist " + id + " " + value);
			m_services.Add(service);
			return service;
		}

		Service Start(string name, string username = "testuser", string password = "password")
		{
			Service service = Create(name);
			service.Start(username, password, "key", StandIn.ServerName);
			m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier);
			return service;
		}

		List<string> Next(int count)
		{
			List<string> lines = new List<string>();
			for (int i = 0; i < count; i++)
				lines.Add(m_events.Next());
			// Sorting makes the comparison independent of the order the events arrived in. NoMore
			// then checks that the requests meant to be ignored raised no event.
			lines.Sort(StringComparer.Ordinal);
			m_events.NoMore();
			return lines;
		}

		[Fact]
		public void Start_refuses_a_username_or_password_under_6_characters()
		{
			Service service = Create("Refused");
			// Start does not throw here: the refusal arrives as an OnExceptionOccurred message,
			// and Started stays false.
			service.Start("short", "password", "key", StandIn.ServerName);
			Assert.False(service.Started);
			Assert.Equal("exception Username must be at least 6 characters", m_events.Next());
			// " pass " has six characters only when its outer spaces are counted, so the length is
			// checked after trimming.
			service.Start("testuser", " pass ", "key", StandIn.ServerName);
			Assert.False(service.Started);
			Assert.Equal("exception Password must be at least 6 characters", m_events.Next());
		}

		[Fact]
		public void Start_registers_the_device_and_restarts_with_a_new_account()
		{
			Service service = Start("Registered");
			Call call = m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier)[0];
			ComputerInformation info = (ComputerInformation)call.Arguments[4];
			// The first three RegisterInstance arguments are the username, password and API key,
			// and the fourth is a ComputerInformation.
			Assert.Equal(new object[] {"testuser", "password", "key"}, call.Arguments.Take(3));
			Assert.Equal(new object[] {"Registered", "Tests", "A test device", true, "1.1.3.0"},
				new object[] {info.Name, info.Group, info.Description, info.NotifyWhenOffline, info.ClientVersion});

			// Calling Start on a started service registers it again with the new account, and it
			// stays started.
			service.Start("otheruser", "password2", "key2", StandIn.ServerName);
			Assert.True(service.Started);
			call = m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier)[0];
			Assert.Equal(new object[] {"otheruser", "password2", "key2"}, call.Arguments.Take(3));
		}

		[Fact]
		public void Stop_ends_the_polling()
		{
			Service service = Start("Stopped");
			service.Stop();
			Assert.False(service.Started);
			int count = m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier).Count;
			Thread.Sleep(4000);
			// Each poll shows up as a RegisterInstance call, so after Stop only a call already
			// under way may add one more.
			Assert.InRange(m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier).Count, count, count + 1);
		}

		[Fact]
		public void Details_request_sends_each_item_kind_converted()
		{
			Service service = Start("Details");
			service.OnDetailsRequest += () =>
			{
				PickListItems levels = new PickListItems();
				levels.Add(new PickListItem(1, "Low"));
				levels.Add(new PickListItem(2, "High", "Above all"));
				Group group = new Group("Settings");
				group.Items.Add(new SimpleItem("State", "Running", SimpleItemStyle.WARNING));
				group.Items.Add(new PageItem(4, "Page"));
				group.Items.Add(new CommandItem(5, "Command"));
				group.Items.Add(new TextInputItem("text", "Text", null, "abc"));
				group.Items.Add(new NumberInputItem("number", "Number", null, 7));
				group.Items.Add(new DateInputItem("date", "Date", null, new Date(2027, 2, 1)));
				group.Items.Add(new TimeInputItem("time", "Time", null, new Time(7, 45)));
				group.Items.Add(new DateTimeInputItem("datetime", "Date and time", null, new DateTime(2027, 2, 1, 7, 45)));
				// levels[1] is the item with id 2, and the picklist's input value below is that
				// id, "2".
				group.Items.Add(new PickListInputItem("level", "Level", null, levels, levels[1]));
				Groups groups = new Groups();
				groups.Add(group);
				service.SetDetails(groups);
			};
			m_standIn.Queue(service, Command.GET_COMPUTER_DETAILS, "");
			Assert.Equal("details", m_events.Next());

			ComputerDetails details = (ComputerDetails)m_standIn.WaitForCalls("SetInstanceDetails", service.InstanceIdentifier)[0].Arguments[5];
			Assert.Equal(service.InstanceIdentifier, details.Identifier);
			Assert.Equal("Settings", details.Plugins.Single().Title);
			PluginItem[] items = details.Plugins[0].Items;
			// Each line is Type, Id, InputId, InputValue, Title and Subtitle. A simple item's
			// value text becomes its Subtitle, only page and command items carry their ids, and
			// dates are sent zero-padded as day/month/year.
			Assert.Equal(new[] {
				"VALUE 0   State Running", "PAGE 4   Page ", "COMMAND 5   Command ", "INPUT_TEXT 0 text abc Text ",
				"INPUT_NUMBER 0 number 7 Number ", "INPUT_DATE 0 date 01/02/2027 Date ", "INPUT_TIME 0 time 07:45 Time ",
				"INPUT_DATETIME 0 datetime 01/02/2027 07:45 Date and time ", "INPUT_PICKLIST 0 level 2 Level "},
				items.Select(i => i.Type + " " + i.Id + " " + i.InputId + " " + i.InputValue + " " + i.Title + " " + i.Subtitle));
			Assert.Equal(PluginItemStyle.WARNING, items[0].Style);
			// Page and command items name this class so that their requests come back to it; the
			// simple item has no class name.
			Assert.Equal(new[] {null, ClassName, ClassName}, items.Take(3).Select(i => i.PluginClassName));
			Assert.Equal(new[] {"1 Low ", "2 High Above all"}, items[8].ListItems.Select(l => l.Id + " " + l.Name + " " + l.Description));
		}

		[Fact]
		public void Page_request_raises_OnPageRequest_and_SetPageDetails_sends_the_page()
		{
			Service service = Start("Pages");
			service.OnPageRequest += (pageId, device) =>
			{
				Group group = new Group("Page " + pageId);
				group.Items.Add(new CommandItem(8, "Page command"));
				Groups groups = new Groups();
				groups.Add(group);
				service.SetPageDetails(pageId, groups);
			};
			m_standIn.Queue(service, Command.GET_PLUGIN_PAGE, ClassName + "#!#4");
			// "phone" is the device that StandIn.Queue reports when no other is given.
			Assert.Equal("page 4 phone", m_events.Next());

			Call call = m_standIn.WaitForCalls("SetPluginPageDetails", service.InstanceIdentifier)[0];
			PluginPage page = (PluginPage)call.Arguments[6];
			Assert.Equal(new object[] {4, 4, ClassName, "Page 4"}, new object[] {call.Arguments[5], page.PageId, page.PluginClassName, page.Groups.Single().Title});
			Assert.Equal(8, page.Groups[0].Items.Single().Id);
		}

		[Fact]
		public void Command_requests_raise_their_events_only_for_this_device_and_class()
		{
			Service service = Start("Commands");
			m_standIn.Queue(service, Command.PLUGIN_COMMAND, ClassName + "#!#5");
			m_standIn.Queue(service, Command.PLUGIN_PAGE_COMMAND, ClassName + "#!#4#!#8");
			m_standIn.Queue(service, Command.PLUGIN_COMMAND, "Other.Plugin#!#6");
			m_standIn.Queue(service, Command.PLUGIN_PAGE_COMMAND, "Other.Plugin#!#4#!#9");
			// The last request names another identifier, and the requests before it name another
			// class, so only the first two requests raise events.
			m_standIn.Queue(service, Command.PLUGIN_COMMAND, ClassName + "#!#7", "{another device");
			Assert.Equal(new[] {"command 5 phone", "page command 4 8 phone"}, Next(2));
		}

		[Fact]
		public void Input_requests_raise_their_events_with_parsed_values()
		{
			Service service = Start("Inputs");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_TEXT, ClassName + "#!#text#!#new text");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_NUMBER, ClassName + "#!#number#!#-7");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_DATE, ClassName + "#!#date#!#01/02/2027");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_TIME, ClassName + "#!#time#!#07:45");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_DATETIME, ClassName + "#!#datetime#!#31/12/2026 23:59");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_PICKLIST, ClassName + "#!#level#!#3");
			// The value "seven" and a year-first date do not parse, so they are expected to raise
			// no event, not even an exception message.
			m_standIn.Queue(service, Command.PLUGIN_INPUT_NUMBER, ClassName + "#!#bad#!#seven");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_DATE, ClassName + "#!#bad#!#2027-02-01");
			m_standIn.Queue(service, Command.PLUGIN_INPUT_TEXT, "Other.Plugin#!#text#!#other");
			Assert.Equal(new[] {"date date 1.2.2027", "datetime datetime 31.12.2026 23.59", "number number -7",
				"picklist level 3", "text text new text", "time time 7.45"}, Next(6));
		}

		[Fact]
		public void Notifications_reach_the_server_with_message_and_priority()
		{
			Service service = Start("Notifications");
			service.SendNotificationToAllDevices("critical", NotificationPriority.CRITICAL);
			service.SendNotificationToAllDevices("elevated", NotificationPriority.ELEVATED);
			service.SendNotificationToAllDevices("normal", NotificationPriority.NORMAL);
			service.SendNotificationToAllDevices("low", NotificationPriority.LOW);
			List<Call> calls = m_standIn.WaitForCalls("SendNotification", service.InstanceIdentifier, 4);
			// Each SendNotification call carries the priority as argument 6 and the message as
			// argument 7, and sorting fixes the order of the four calls.
			Assert.Equal(new[] {"CRITICAL critical", "ELAVATED elevated", "LOW low", "NORMAL normal"},
				calls.Select(c => c.Arguments[6] + " " + c.Arguments[7]).OrderBy(s => s, StringComparer.Ordinal));
		}

		[Fact]
		public void Stop_and_disable_requests_stop_the_service()
		{
			Service stopped = Start("Remote stop");
			Service disabled = Start("Remote disable");
			m_standIn.Queue(stopped, Command.STOP_MONITORING_SERVICE, "Stopped remotely");
			m_standIn.Queue(disabled, Command.DISABLE_MONITORING_SERVICE, null);
			// A stop request raises OnExceptionOccurred with its argument text, and Started is
			// already false when that message is seen.
			Assert.Equal("exception Stopped remotely", m_events.Next());
			Assert.False(stopped.Started);
			// A disable request carries no text and raises no event, so the test waits up to 30
			// seconds for Started to become false.
			Assert.True(SpinWait.SpinUntil(() => !disabled.Started, TimeSpan.FromSeconds(30)));
			m_events.NoMore();
		}

		[Fact]
		public void Password_change_and_identifier_replacement_are_acknowledged()
		{
			Service service = Start("Acknowledged");
			m_standIn.Queue(service, Command.CHANGE_PASSWORD, "17#!#newpass99");
			// Fields of the requests: the request id comes first, then the new password, or the
			// new and the old identifier.
			m_standIn.Queue(service, Command.REPLACE_DEVICE_IDENTIFIER, "18#!#{new#!#{old");
			List<Call> calls = m_standIn.WaitForCalls("AcknowledgeCommandRequest", service.InstanceIdentifier, 2);
			// Argument 5 of each acknowledgement is the request id, and argument 1 is already the
			// changed password, so both requests are answered with the new account.
			Assert.Equal(new[] {"17 newpass99", "18 newpass99"}, calls.Select(c => c.Arguments[5] + " " + c.Arguments[1]).OrderBy(s => s));
			Assert.True(service.Started);
		}

		[Fact]
		public void Account_settings_bound_the_poll_interval_at_once()
		{
			Service service = Start("Intervals");
			// Three registrations must be seen before the server's settings change.
			m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier, 3);
			ServerInfo settings = m_standIn.Server.ServerInfo;
			int min = settings.MinRefreshInterval, max = settings.MaxRefreshInterval;
			settings.MinRefreshInterval = 8;
			settings.MaxRefreshInterval = 9;
			try
			{
				// After this new registration the bounds of 8 and 9 seconds apply, so within the
				// 7-second sleep at most two more registrations may be counted.
				service.Start("testuser", "password", "key", StandIn.ServerName);
				int count = m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier).Count;
				Thread.Sleep(7000);
				Assert.InRange(m_standIn.WaitForCalls("RegisterInstance", service.InstanceIdentifier).Count, count, count + 2);
			}
			finally
			{
				settings.MinRefreshInterval = min;
				settings.MaxRefreshInterval = max;
			}
		}

		[Fact]
		public void Identifier_ignores_case_and_outer_spaces_but_not_the_suffix()
		{
			// The first two services differ only in case and outer spaces of name and group, and
			// the third has a suffix.
			Service[] services = {Create(" Same Name ", "TESTS "), Create("same name", " tests"), Create("same name", "tests", "second")};
			foreach (Service service in services)
				service.Start(" TestUser", "password", "key", StandIn.ServerName);
			Assert.Equal(services[0].InstanceIdentifier, services[1].InstanceIdentifier);
			// Fixing the exact identifier makes any change to how it is derived fail this test.
			Assert.Equal("13499bdb3036e45808b2c402a8b33bb6", services[1].InstanceIdentifier);
			Assert.NotEqual(services[0].InstanceIdentifier, services[2].InstanceIdentifier);
			m_standIn.WaitForCalls("RegisterInstance", services[1].InstanceIdentifier);
		}
	}
}
