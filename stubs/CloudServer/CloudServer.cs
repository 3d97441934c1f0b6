// A plain stand-in for the cloud web service, which cannot be had here. It serves the six SOAP
// operations that ELLEDEX.Monitor.Cloud.WebService.Cloud sends, over HTTPS on localhost, for the
// example and the tests. It reads each call into the library's own WebService classes and writes
// its reply from them, in the format that the proxy itself writes and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using ELLEDEX.Monitor.Cloud.WebService;

namespace Stubs
{
	/// <summary>
	/// One call that the stand-in received: the operation's name and its arguments, in the order of
	/// the proxy's parameters (username, password, API key, version, then the operation's own).
	/// </summary>
	public sealed class Call
	{
		public string Operation;
		public object[] Arguments;
	}

	/// <summary>
	/// The stand-in server: it accepts any account, keeps every call it receives, and answers each
	/// registration with the requests queued for that device.
	/// </summary>
	public sealed class CloudServer
	{
		const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

		HttpListener m_listener = new HttpListener();
		ServerInfo m_serverInfo = new ServerInfo();
		Dictionary<string, MethodInfo> m_methods = new Dictionary<string, MethodInfo>();
		Dictionary<string, XmlSerializer[]> m_serializers = new Dictionary<string, XmlSerializer[]>();
		Dictionary<string, List<Request>> m_queued = new Dictionary<string, List<Request>>();
		List<Call> m_calls = new List<Call>();

		/// <summary>
		/// Raised for each call, once it is kept and before it is answered.
		/// </summary>
		public event Action<Call> OnCall;

		/// <summary>
		/// A server on https://localhost:port/ whose account settings give the shortest and longest
		/// poll intervals, in seconds.
		/// </summary>
		public CloudServer(int port, int minRefreshInterval, int maxRefreshInterval)
		{
			m_listener.Prefixes.Add("https://localhost:" + port + "/");
			m_serverInfo.MinRefreshInterval = minRefreshInterval;
			m_serverInfo.MaxRefreshInterval = maxRefreshInterval;
			foreach (MethodInfo method in typeof(Cloud).GetMethods())
			{
				if (method.IsDefined(typeof(SoapDocumentMethodAttribute), false))
				{
					m_methods[method.Name] = method;
					m_serializers[method.Name] = Serializers(method);
				}
			}
		}

		/// <summary>
		/// The account settings that GetServerInfoForAccount answers with, which may be changed
		/// while the server runs.
		/// </summary>
		public ServerInfo ServerInfo
		{
			get { return m_serverInfo; }
		}

		public void Start()
		{
			m_listener.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_listener.Close();
		}

		/// <summary>
		/// Queues a request to go with the next registration of the device with this identifier.
		/// The request's own ComputerIdentifier may name another device, as one account's reply may.
		/// </summary>
		public void Queue(string computerIdentifier, Request request)
		{
			lock (m_queued)
			{
				if (!m_queued.ContainsKey(computerIdentifier))
					m_queued[computerIdentifier] = new List<Request>();
				m_queued[computerIdentifier].Add(request);
			}
		}

		/// <summary>
		/// The calls received so far of one operation, oldest first.
		/// </summary>
		public List<Call> Calls(string operation)
		{
			lock (m_calls)
			{
				return m_calls.FindAll(delegate (Call call) { return call.Operation == operation; });
			}
		}

		void Listen()
		{
			try
			{
				while (true)
					ThreadPool.QueueUserWorkItem(Answer, m_listener.GetContext());
			}
			catch (Exception) when (!m_listener.IsListening)
			{
			}
		}

		void Answer(object state)
		{
			HttpListenerContext context = (HttpListenerContext)state;
			try
			{
				XmlReader reader = XmlReader.Create(context.Request.InputStream);
				reader.ReadToFollowing("Body", SoapNamespace);
				reader.ReadStartElement();
				reader.MoveToContent();
				MethodInfo method = m_methods[reader.LocalName];
				XmlSerializer[] serializers = m_serializers[method.Name];

				Call call = new Call();
				call.Operation = method.Name;
				call.Arguments = (object[])serializers[0].Deserialize(reader);
				lock (m_calls)
				{
					m_calls.Add(call);
				}
				if (OnCall != null)
					OnCall(call);

				object[] results = method.ReturnType == typeof(void) ? new object[0] : new object[] {Reply(call)};
				Write(context.Response, serializers[1], results);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Stand-in could not answer: " + ex);
				context.Response.StatusCode = 500;
				context.Response.Close();
			}
		}

		object Reply(Call call)
		{
			switch (call.Operation)
			{
				case "RegisterInstance":
					string identifier = ((ComputerInformation)call.Arguments[4]).Identifier;
					lock (m_queued)
					{
						List<Request> requests;
						if (!m_queued.TryGetValue(identifier, out requests))
							return new Request[0];
						m_queued.Remove(identifier);
						return requests.ToArray();
					}
				case "GetServerInfoForAccount":
					return m_serverInfo;
				default:
					return true;
			}
		}

		/// <summary>
		/// The serializers of an operation's request and reply: wrapped document/literal members,
		/// named after the proxy method's parameters and result, as the proxy writes them.
		/// </summary>
		static XmlSerializer[] Serializers(MethodInfo method)
		{
			string ns = method.GetCustomAttribute<SoapDocumentMethodAttribute>().RequestNamespace;
			List<XmlReflectionMember> parameters = new List<XmlReflectionMember>();
			foreach (ParameterInfo parameter in method.GetParameters())
				parameters.Add(Member(parameter.Name, parameter.ParameterType));
			List<XmlReflectionMember> results = new List<XmlReflectionMember>();
			if (method.ReturnType != typeof(void))
				results.Add(Member(method.Name + "Result", method.ReturnType));

			XmlReflectionImporter importer = new XmlReflectionImporter();
			return XmlSerializer.FromMappings(new XmlMapping[] {
				importer.ImportMembersMapping(method.Name, ns, parameters.ToArray(), true),
				importer.ImportMembersMapping(method.Name + "Response", ns, results.ToArray(), true)});
		}

		static XmlReflectionMember Member(string name, Type type)
		{
			XmlReflectionMember member = new XmlReflectionMember();
			member.MemberName = name;
			member.MemberType = type;
			return member;
		}

		static void Write(HttpListenerResponse response, XmlSerializer serializer, object[] results)
		{
			MemoryStream body = new MemoryStream();
			XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings {Encoding = new UTF8Encoding(false)});
			writer.WriteStartElement("soap", "Envelope", SoapNamespace);
			writer.WriteStartElement("Body", SoapNamespace);
			serializer.Serialize(writer, results);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.Flush();

			response.ContentType = "text/xml; charset=utf-8";
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
			response.Close();
		}
	}
}
