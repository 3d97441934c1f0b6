using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using ELLEDEX.Monitor.Cloud.WebService;
using Stubs;
using Xunit;

namespace ELLEDEX.Monitor.Cloud.Tests
{
	/// <summary>
	/// The stand-in cloud server that the service tests share, on a port that stubs/setup.sh gives
	/// a certificate, with polls every 1 to 2 seconds.
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		public const string ServerName = "localhost:8450";
		public readonly CloudServer Server = new CloudServer(8450, 1, 2);

		public StandIn()
		{
			Server.Start();
		}

		public void Dispose()
		{
			Server.Stop();
		}

		/// <summary>
		/// The calls of one operation that carried this device identifier, once there are at
		/// least count of them.
		/// </summary>
		public List<Call> WaitForCalls(string operation, string identifier, int count = 1)
		{
			List<Call> calls = null;
			Assert.True(SpinWait.SpinUntil(() =>
			{
				calls = Server.Calls(operation).FindAll(call => Identifier(call) == identifier);
				return calls.Count >= count;
			}, TimeSpan.FromSeconds(30)), operation + " did not reach the stand-in");
			return calls;
		}

		public static string Identifier(Call call)
		{
			return call.Operation == "RegisterInstance" ? ((ComputerInformation)call.Arguments[4]).Identifier : (string)call.Arguments[4];
		}

		public void Queue(Service service, Command command, string arguments, string computerIdentifier = null)
		{
			Request request = new Request();
			request.ComputerIdentifier = computerIdentifier ?? service.InstanceIdentifier;
			request.MobileDeviceIdentifier = "phone";
			request.Command = command;
			request.Arguments = arguments;
			Server.Queue(service.InstanceIdentifier, request);
		}
	}

	[CollectionDefinition("stand-in")]
	public class StandInCollection : ICollectionFixture<StandIn>
	{
	}

	/// <summary>
	/// What a service's events carried, one line an event, in the order they came.
	/// </summary>
	public sealed class Events
	{
		readonly BlockingCollection<string> m_lines = new BlockingCollection<string>();

		public void Add(string line)
		{
			m_lines.Add(line);
		}

		public string Next()
		{
			string line;
			Assert.True(m_lines.TryTake(out line, TimeSpan.FromSeconds(30)), "no event came");
			return line;
		}

		/// <summary>
		/// Asserts that no further event comes within a second.
		/// </summary>
		public void NoMore()
		{
			string line;
			Assert.False(m_lines.TryTake(out line, TimeSpan.FromSeconds(1)), "unexpected event: " + line);
		}
	}
}
