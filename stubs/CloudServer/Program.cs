// The stand-in cloud server as a program, for a person: it prints each call it receives, and
// queues each line typed on its input as a request for the device that registered last.
using System;
using System.Text;
using System.Threading;
using ELLEDEX.Monitor.Cloud.WebService;

namespace Stubs
{
	static class Program
	{
		static string s_lastDevice;
		static int s_nextRequestId = 1;

		/// <summary>
		/// Arguments: [port [shortest poll interval [longest poll interval]]], 8443 5 15 when
		/// left out.
		/// </summary>
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8443;
			int min = args.Length > 1 ? int.Parse(args[1]) : 5;
			int max = args.Length > 2 ? int.Parse(args[2]) : 15;

			CloudServer server = new CloudServer(port, min, max);
			server.OnCall += Print;
			server.Start();
			Console.WriteLine("Stand-in cloud server on https://localhost:" + port + "/");
			Console.WriteLine("Type a request for the device that registered last: COMMAND [ARGUMENTS]");

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
					continue;
				if (s_lastDevice == null)
				{
					Console.WriteLine("No device has registered yet.");
					continue;
				}
				int space = line.IndexOf(' ');
				Request request = new Request();
				request.ComputerIdentifier = s_lastDevice;
				request.MobileDeviceIdentifier = "stand-in-phone-" + s_nextRequestId++;
				request.Arguments = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
				try
				{
					request.Command = (Command)Enum.Parse(typeof(Command), space < 0 ? line : line.Substring(0, space), true);
				}
				catch (ArgumentException)
				{
					Console.WriteLine("Unknown command: " + line);
					continue;
				}
				server.Queue(s_lastDevice, request);
				Console.WriteLine("Queued " + request.Command + " \"" + request.Arguments + "\" from " + request.MobileDeviceIdentifier);
			}
			// With no more input, it goes on serving until it is ended.
			Thread.Sleep(Timeout.Infinite);
		}

		static void Print(Call call)
		{
			object[] a = call.Arguments;
			StringBuilder text = new StringBuilder(call.Operation + " from " + a[0] + ":");
			switch (call.Operation)
			{
				case "RegisterInstance":
					ComputerInformation info = (ComputerInformation)a[4];
					s_lastDevice = info.Identifier;
					text.AppendFormat(" device {0} \"{1}\" in \"{2}\" ({3}), up {4}, notify when offline {5}, client {6}",
						info.Identifier, info.Name, info.Group, info.Description, info.UpTime, info.NotifyWhenOffline, info.ClientVersion);
					break;
				case "SetInstanceDetails":
					ComputerDetails details = (ComputerDetails)a[5];
					text.Append(" device " + a[4] + ", up " + details.UpTime);
					Append(text, details.Plugins);
					break;
				case "SetPluginPageDetails":
					PluginPage page = (PluginPage)a[6];
					text.Append(" device " + a[4] + ", page " + a[5]);
					if (page != null)
						Append(text, page.Groups);
					break;
				case "SendNotification":
					text.AppendFormat(" device {0}, {1} \"{2}\" at {3}", a[4], a[6], a[7], a[5]);
					break;
				case "AcknowledgeCommandRequest":
					text.AppendFormat(" device {0}, request {1}, password {2}", a[4], a[5], a[1]);
					break;
			}
			Console.WriteLine(text);
		}

		static void Append(StringBuilder text, PluginGroup[] groups)
		{
			foreach (PluginGroup group in groups ?? new PluginGroup[0])
			{
				text.Append("\n  group \"" + group.Title + "\"");
				foreach (PluginItem item in group.Items ?? new PluginItem[0])
				{
					text.AppendFormat("\n    {0} \"{1}\" \"{2}\" id {3}", item.Type, item.Title, item.Subtitle, item.Id);
					if (item.Type == PluginItemType.VALUE)
						text.Append(" style " + item.Style);
					if (item.InputId != null)
						text.AppendFormat(" input {0} = \"{1}\"", item.InputId, item.InputValue);
					foreach (PluginListItem listItem in item.ListItems ?? new PluginListItem[0])
						text.AppendFormat(" [{0} {1}]", listItem.Id, listItem.Name);
				}
			}
		}
	}
}
