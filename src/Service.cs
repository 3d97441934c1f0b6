/*
 * Keeps a client registered with a cloud web service and passes the requests that come back from
 * it to the hosting code through events. Start checks the credentials, turns on a polling timer
 * and a daily timer, and runs each of them once straight away. Each poll that runs calls
 * RegisterInstance, puts the input commands in the returned requests first, and dispatches the
 * requests one by one. Most dispatch paths start their own thread, which parses a "#!#"-separated
 * argument string and then raises an event, acknowledges the request, or sends details back. The
 * polling interval is shared state: it grows by one second after repeated empty responses and
 * drops back to the server-supplied minimum once requests arrive again. Failures on these paths go
 * to OnExceptionOccurred instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;

namespace ELLEDEX.Monitor.Cloud
{
	/// <summary>
	/// Each instance owns its two timers, its credentials and its retry counter. Its
	/// InstanceIdentifier decides which of the requests it receives it will act on.
	/// </summary>
	public sealed class Service
	{
		#region Public Events

		/// <summary>
		/// Raised with every exception caught on the service's paths, including failed credential
		/// checks in Start and a stop request from the cloud. It runs on whichever thread caught
		/// the exception, often a worker thread.
		/// </summary>
		public delegate void ExceptionOccurredDelegate(Exception ex);
		public event ExceptionOccurredDelegate OnExceptionOccurred;

		public delegate void DetailsRequestDelegate();
		/// <summary>
		/// Raised synchronously just before a details snapshot is built, so a handler that calls
		/// SetDetails(Groups) has its groups included in that snapshot.
		/// </summary>
		public event DetailsRequestDelegate OnDetailsRequest;

		public delegate void CommandReceivedDelegate(int commandId, string mobileDeviceIdentifier);
		/// <summary>
		/// Handlers for this event and the request events below run on a background thread created
		/// for each request, not on the thread that called Start.
		/// </summary>
		public event CommandReceivedDelegate OnCommandReceived;

		public delegate void PageRequestDelegate(int pageId, string mobileDeviceIdentifier);
		public event PageRequestDelegate OnPageRequest;

		public delegate void PageCommandReceivedDelegate(int pageId, int commandId, string mobileDeviceIdentifier);
		public event PageCommandReceivedDelegate OnPageCommandReceived;
		
		/// <summary>
		/// The input events are raised only when the value parses as the event's type; text values
		/// are passed through as received.
		/// </summary>
		public delegate void TextInputValueChangedDelegate(string inputId, string inputValue);
		public event TextInputValueChangedDelegate OnTextInputValueChanged;

		public delegate void NumericInputValueChangedDelegate(string inputId, int inputValue);
		public event NumericInputValueChangedDelegate OnNumericInputValueChanged;

		public delegate void DateInputValueChangedDelegate(string inputId, Date inputValue);
		public event DateInputValueChangedDelegate OnDateInputValueChanged;

		public delegate void TimeInputValueChangedDelegate(string inputId, Time inputValue);
		public event TimeInputValueChangedDelegate OnTimeInputValueChanged;

		public delegate void DateTimeInputValueChangedDelegate(string inputId, DateTime inputValue);
		public event DateTimeInputValueChangedDelegate OnDateTimeInputValueChanged;

		public delegate void PickListInputValueChangedDelegate(string inputId, int pickListItemId);
		public event PickListInputValueChangedDelegate OnPickListInputValueChanged;	

		#endregion
		
		#region Private Constants
		/// <summary>
		/// Sent to the cloud as ClientVersion in every registration.
		/// </summary>
		private static string ClientVersionString = "1.1.3.0";
		
		/// <summary>
		/// Number of consecutive empty responses that is tolerated; the interval grows only once
		/// the count goes above it, that is, on the sixth empty response.
		/// </summary>
		private static readonly int MaxClientBadResponseCount = 5;
		#endregion

		#region Private Fields

		/// <summary>
		/// Set by StartTimers after the credential checks and cleared by Stop; worker threads check
		/// it before they contact the service.
		/// </summary>
		private bool _Started;

		/// <summary>
		/// Reset on each successful start; uptime strings are measured from this moment.
		/// </summary>
		private System.DateTime _StartTime;

		private string _Name = string.Empty;
		private string _Group = "Devices";
		private string _Description = "A web services client";
		private string _Username;
		private string _Password;
		private string _ApiKey;
		private string _DedicatedServerName;
		/// <summary>
		/// Optional extra part of InstanceIdentifier, so two instances with the same user, name and
		/// group can still get different identifiers.
		/// </summary>
		private string _InstanceIdentifierSuffix = string.Empty;

		/// <summary>
		/// Counts consecutive poll responses that carried no requests. Any non-empty response
		/// resets it to zero, and ModifyIntervalIfCommsError also resets it after widening the
		/// interval.
		/// </summary>
		private int _BadServiceResponseCount = 0;
		/// <summary>
		/// Fires once per poll interval; its Interval changes at run time through
		/// ModifyIntervalIfCommsError and the details refresh.
		/// </summary>
		private System.Timers.Timer _UpdateTimer;
		private System.Timers.Timer _DetailsTimer;

		/// <summary>
		/// Poll bounds in seconds; each successful details refresh replaces both with the server's
		/// MinRefreshInterval and MaxRefreshInterval.
		/// </summary>
		private int _DefaultInterval = 5;
		private int _MaxInterval = 15;

		private bool _NotifyWhenOffline = true;

		/// <summary>
		/// Groups from the last SetDetails(Groups) call; read each time a details snapshot is
		/// built.
		/// </summary>
		private Groups _InstanceDetails = null;

		/// <summary>
		/// Guard flags, so a poll or a details send that starts while another is still running
		/// returns at once instead of overlapping it.
		/// </summary>
		private bool _UpdateIsRunning;
		private bool _DetailsUpdateIsRunning;
		
		#endregion

		#region Public Constructors

		/// <summary>
		/// Only stores the description and builds the timers; nothing contacts the service until
		/// Start is called. The update timer starts at the default of five seconds.
		/// </summary>
		public Service(string name, string group, string description, bool notifyWhenOffline, string instanceIdentifier = null)
		{
			SetDetails(name, group, description, notifyWhenOffline, instanceIdentifier);
			
			_UpdateTimer = new System.Timers.Timer(_DefaultInterval * 1000); //set in milliseconds
			_UpdateTimer.Elapsed += new ElapsedEventHandler(TimedEvent_Update);

			//Details Heartbeat once every 24 hours
			_DetailsTimer = new System.Timers.Timer(24 * 60 * 60 * 1000); //set in milliseconds
			// The daily timer calls RefreshDetailsCloudAsync, which reloads the polling bounds; it
			// does not upload details.
			_DetailsTimer.Elapsed += new ElapsedEventHandler(TimedEvent_Details);
		}

		#endregion

		#region Public Properties

		public bool Started
		{
			get { return _Started; }
		}

		/// <summary>
		/// Trims and lowercases the username, name and group, joins them with "|", adds the suffix
		/// when it is not blank, and hashes the result to 32 lowercase hex characters. For example,
		/// user "Alice1", name " PC " and group "Devices" hash "alice1|pc|devices". Any failure,
		/// such as a null username before Start, becomes a generic exception. Incoming requests are
		/// matched against this value, so changing any of its parts changes which requests are
		/// accepted.
		/// </summary>
		public string InstanceIdentifier
		{
			get
			{
				string s;

				try
				{
					s = _Username.Trim().ToLower() + "|" + _Name.Trim().ToLower() + "|" + _Group.Trim().ToLower();
					if ((_InstanceIdentifierSuffix != null) && (_InstanceIdentifierSuffix.Trim().Length > 0))
						s += "|" + _InstanceIdentifierSuffix.Trim().ToLower();

					s = MD5(s);
				}
				catch
				{
					throw new Exception("Unable to calculate unique identifier for this device");
				}

				return s;
			}
		}

		public string Name
		{
			get { return _Name; }
		}

		public string Group
		{
			get { return _Group; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Username
		{
			get { return _Username; }
		}

		public string DedicatedServerName
		{
			get { return _DedicatedServerName; }
		}
        
        /// <summary>
        /// With no dedicated server, the host is derived from the username.
        /// </summary>
        public void Start(string username, string password, string apiKey)
        {
            Start(username, password, apiKey, null);
        }

		/// <summary>
		/// Stops a running instance first, so the timers restart with the new credentials. The
		/// credentials are stored before they are checked, so a failed check leaves them set while
		/// the instance stays stopped, and the error reaches OnExceptionOccurred instead of the
		/// caller.
		/// </summary>
		public void Start(string username, string password, string apiKey, string dedicatedServerName)
		{
			try
			{
				if (_Started)
				{
					Stop();
				}

				_Username = username;
				_Password = password;
				_ApiKey = apiKey;
				_DedicatedServerName = dedicatedServerName;

				StartTimers();
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Turning off the timers stops further ticks. Work already running on worker threads is
		/// not interrupted and finishes unless it checks _Started again.
		/// </summary>
		public void Stop()
		{
			try
			{
				if (_Started)
				{
					_UpdateTimer.Stop();
					_UpdateTimer.Enabled = false;
					_DetailsTimer.Stop();
					_DetailsTimer.Enabled = false;

					_Started = false;
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Only stores the reference. The groups are sent with the next details upload, which
		/// happens when the cloud asks for computer details.
		/// </summary>
		public void SetDetails(Groups instanceDetails)
		{
			_InstanceDetails = instanceDetails;
		}

		/// <summary>
		/// Sends at once on its own thread, whether or not the service has been started.
		/// </summary>
		public void SetPageDetails(int pageId, Groups pageDetails)
		{
			SetPageDetailsAsync(pageId, pageDetails);
		}

		/// <summary>
		/// Returns immediately; the service call and any failure happen on a below-normal-priority
		/// thread.
		/// </summary>
		public void SendNotificationToAllDevices(string message, NotificationPriority priority)
		{
			try
			{
				Thread thrAsync = new Thread(SendNotificationToAllDevicesAsync);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(new object[] {message, priority});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		#endregion

		#region Private Methods

		/// <summary>
		/// The constructor is the only caller; the public SetDetails(Groups) overload does not
		/// touch these fields.
		/// </summary>
		private void SetDetails(string name, string group, string description, bool notifyWhenOffline, string instanceIdentifierSuffix)
		{
			_Name = name;
			_Group = group;
			_Description = description;
			_NotifyWhenOffline = notifyWhenOffline;
			_InstanceIdentifierSuffix = instanceIdentifierSuffix;
		}

		/// <summary>
		/// Each credential must be at least six characters long after trimming, so "  abcde " (five
		/// characters) is rejected. The API key is not checked.
		/// </summary>
		private void StartTimers()
		{
			if ((_Username == null) || (_Username.Trim().Length < 6))
			{
				throw new Exception("Username must be at least 6 characters");
			}

			if ((_Password == null) || (_Password.Trim().Length < 6))
			{
				throw new Exception("Password must be at least 6 characters");
			}

			_Started = true;
			_StartTime = System.DateTime.Now;
			_UpdateTimer.Enabled = true;
			_UpdateTimer.Start();
			_DetailsTimer.Enabled = true;
			_DetailsTimer.Start();

			// The direct calls avoid waiting a full interval before the first poll and bounds
			// refresh: five seconds for the update timer and a day for the details timer.
			TimedEvent_Update(null, null);
			//Perform an async details update
			TimedEvent_Details(null, null);
		}

		private void TimedEvent_Update(object sender, ElapsedEventArgs e)
		{
			UpdateCloudAsync();
		}

		private void TimedEvent_Details(object sender, ElapsedEventArgs e)
		{
			RefreshDetailsCloudAsync();
		}

		/// <summary>
		/// Each tick gets a new thread. The _UpdateIsRunning check inside that thread drops a tick
		/// that overlaps a slow call.
		/// </summary>
		private void UpdateCloudAsync()
		{
			try
			{
				if (!_Started)
				{
					return;
				}

                Thread thrAsync = new Thread(UpdateCloudAsyncImpl);
				thrAsync.Priority = ThreadPriority.Normal;
				thrAsync.Start();
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void UpdateCloudAsyncImpl()
		{
			try
			{
				if (!_Started)
				{
					return;
				}

				// A tick that arrives while the previous RegisterInstance call is still running is
				// dropped, not queued.
				if (_UpdateIsRunning)
				{
					return;
				}

				_UpdateIsRunning = true;

				DebugPrint("Sending software client cloud update");

				ELLEDEX.Monitor.Cloud.WebService.Cloud webService = null;
				try
				{
					// A new client is built for each call, so a changed dedicated server or
					// username takes effect on the next poll.
					webService = CreateWebServiceClient();

					//Register this instance and perform the returned requests
					PerformRequests(webService.RegisterInstance(_Username, _Password, _ApiKey, 0, GetCloudComputerInformation()));

					// Runs after PerformRequests has updated the empty-response count, so the
					// interval reflects this response. If RegisterInstance throws, neither step
					// runs and the count stays as it was.
					ModifyIntervalIfCommsError();

					DebugPrint("Sent software client cloud update");
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);

					// Cleared in finally so that one failed call cannot block every later poll.
					_UpdateIsRunning = false;
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		/// <summary>
		/// A null or empty array counts as a bad response; a response with any request at all
		/// resets the count before dispatch.
		/// </summary>
		private void PerformRequests(ELLEDEX.Monitor.Cloud.WebService.Request[] requests)
		{
			try
			{
				if ((requests == null) || (requests.Length == 0))
				{
					_BadServiceResponseCount++;
					return;
				}

				_BadServiceResponseCount = 0;
				
				// must sort commands so any input commands are at the top
				requests = SortCommands(requests);
				
				foreach (ELLEDEX.Monitor.Cloud.WebService.Request request in requests)
				{
					PerformRequestAsync(request);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		/// <summary>
		/// Stable two-pass partition that keeps the relative order inside each part. For example,
		/// [PAGE_COMMAND, INPUT_TEXT, COMMAND, INPUT_NUMBER] becomes [INPUT_TEXT, INPUT_NUMBER,
		/// PAGE_COMMAND, COMMAND]. Input requests each start their own thread, so this order sets
		/// when the threads start, not when their handlers finish.
		/// </summary>
		private WebService.Request[] SortCommands(WebService.Request[] requests)
		{
			List<WebService.Request> sortedRequests = new List<WebService.Request>();
			
			if (requests != null)
			{
				foreach (WebService.Request request in requests)
				{
					if (IsInputCommand(request))
					{
						sortedRequests.Add(request);
					}
				}
				
				foreach (WebService.Request request in requests)
				{
					if (!IsInputCommand(request))
					{
						sortedRequests.Add(request);
					}
				}
			}
			
			return sortedRequests.ToArray();
		}

		/// <summary>
		/// True only for the six PLUGIN_INPUT commands.
		/// </summary>
		public bool IsInputCommand(ELLEDEX.Monitor.Cloud.WebService.Request request)
		{
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_DATE)
			{
				return true;
			}
			
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_DATETIME)
			{
				return true;
			}
			
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_NUMBER)
			{
				return true;
			}
			
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_PICKLIST)
			{
				return true;
			}
			
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_TEXT)
			{
				return true;
			}
			
			if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_TIME)
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Ignores requests addressed to another identifier, so several instances can share one
		/// account. Details requests, plugin commands, page requests and input commands run on
		/// their own threads. Stop, disable, password changes and the parsing of a
		/// replace-identifier request run on the calling thread. Commands not listed here do
		/// nothing.
		/// </summary>
		private void PerformRequestAsync(WebService.Request request)
		{
			try
			{
				if (request == null)
				{
					return;
				}

				// Skip the command if it is intended for another Plugin
				if (request.ComputerIdentifier != this.InstanceIdentifier)
				{
					DebugPrint("Request " + request.ComputerIdentifier + " does not match plugin identifier " + request.MobileDeviceIdentifier + " so request is skipped");
					return;
				}

				// The "#!#" separators are shown as "|" only in this debug text; the arguments
				// themselves are not changed.
				DebugPrint("Request " + request.Command.ToString() + " with arguments " + (request.Arguments == null ? "" : request.Arguments.Replace("#!#","|")) + " received for device id " + request.MobileDeviceIdentifier);

				if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.GET_COMPUTER_DETAILS)
				{
					SendDetailsCloudAsync();
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_PAGE_COMMAND)
				{
					request_PluginPageCommand(request.Arguments, request.MobileDeviceIdentifier);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_COMMAND)
				{
					request_PluginCommand(request.Arguments, request.MobileDeviceIdentifier);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.GET_PLUGIN_PAGE)
				{
					request_PluginPage(request.Arguments, request.MobileDeviceIdentifier);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_TEXT)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TEXT);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_NUMBER)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_NUMBER);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_DATE)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATE);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_TIME)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TIME);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_DATETIME)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATETIME);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.PLUGIN_INPUT_PICKLIST)
				{
					PerformInputRequestAsync(request, ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_PICKLIST);
				}

				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.STOP_MONITORING_SERVICE)
				{
					// Stops first, then reports the request's argument text, or a default message,
					// as an exception, so the host learns the service was stopped from the cloud.
					Stop();
					string message = "The StopMonitoringService was called through Cloud";
					if ((request.Arguments != null) && (request.Arguments.Length > 0))
					{
						message = request.Arguments;
					}
					SendExceptionToHandler(new Exception(message));
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.DISABLE_MONITORING_SERVICE)
				{
					// Stops without reporting anything to the host.
					Stop();
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.CHANGE_PASSWORD)
				{
					request_ChangePassword(request);
				}
				else if (request.Command == ELLEDEX.Monitor.Cloud.WebService.Command.REPLACE_DEVICE_IDENTIFIER)
				{
					PerformReplaceDeviceIdentifierAsync(request);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Packs the request and its type into an object array for the parameterized thread start;
		/// the overload below unpacks them in the same order.
		/// </summary>
		private void PerformInputRequestAsync(WebService.Request request, WebService.PluginItemType type)
		{
			try
			{
				Thread thrAsync = new Thread(PerformInputRequestAsync);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(new object[]{request,type});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		/// <summary>
		/// Expects arguments of the form class#!#inputId#!#value, where class must equal this
		/// type's full name. For "X#!#name#!#42", the id is "name" and the value is "42"; the value
		/// is everything after the second separator. A missing separator makes Substring throw, and
		/// that error is reported. An unparsable value or an event with no subscriber drops the
		/// input without any report.
		/// </summary>
		private void PerformInputRequestAsync(object obj)
		{
			try
			{
				object[] objs = (object[])obj;
				string s;
				WebService.PluginItemType type;

				WebService.Request request = (WebService.Request)(objs[0]);
				type = (WebService.PluginItemType)(objs[1]);

				int index = request.Arguments.IndexOf("#!#");
				string pluginClassName = request.Arguments.Substring(0, index);

				if (pluginClassName != GetType().FullName)
				{
					DebugPrint("Command does not belong to this plugin so its args are ");
					return;
				}

				// Skips the three characters of the separator.
				s = request.Arguments.Substring(index + 3);
				index = s.IndexOf("#!#");
				string inputId = s.Substring(0, index);
				string inputValue = s.Substring(index + 3);
				
				if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TEXT && OnTextInputValueChanged != null)
				{
					if (inputValue == null)
					{
						inputValue = string.Empty;
					}
					OnTextInputValueChanged.Invoke(inputId, inputValue);
					
				}
				else if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_NUMBER && OnNumericInputValueChanged != null)
				{
					// A parse failure leaves numeric null, so a value such as "12a" raises no
					// event.
					int? numeric = null;
					try
					{
						numeric = int.Parse(inputValue);
					}
					catch
					{
					}
					if (numeric.HasValue)
					{
						OnNumericInputValueChanged.Invoke(inputId, (int)numeric);
					}
				}
				else if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATE && OnDateInputValueChanged != null)
				{
					Date date = null;
					try
					{
						date = Date.Parse(inputValue);
					}
					catch
					{
					}
					if (date != null)
					{
						OnDateInputValueChanged.Invoke(inputId, date);
					}					
				}
				else if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TIME && OnTimeInputValueChanged != null)
				{
					Time time = null;
					try
					{
						time = Time.Parse(inputValue);
					}
					catch
					{
					}
					if (time != null)
					{
						OnTimeInputValueChanged.Invoke(inputId, time);
					}					
				}
				else if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATETIME && OnDateTimeInputValueChanged != null)
				{
					DateTime dateTime = null;
					try
					{
						dateTime = DateTime.Parse(inputValue);
					}
					catch
					{
					}
					if (dateTime != null)
					{
						OnDateTimeInputValueChanged.Invoke(inputId, dateTime);
					}					
				}
				else if (type == ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_PICKLIST && OnPickListInputValueChanged != null)
				{
					int? id = null;
					try
					{
						id = int.Parse(inputValue);
					}
					catch
					{
					}
					if (id.HasValue)
					{
						OnPickListInputValueChanged.Invoke(inputId, (int)id);
					}					
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Expects an integer request id followed by two "#!#"-separated values, and passes the id
		/// to AcknowledgeCommandRequestAsyncImpl on a below-normal thread. A non-numeric id or a
		/// missing separator throws and is reported, and no acknowledgement is sent.
		/// </summary>
		private void PerformReplaceDeviceIdentifierAsync(WebService.Request request)
		{
			try
			{
				int index = request.Arguments.IndexOf("#!#");
				int id = int.Parse(request.Arguments.Substring(0, index));

				string s = request.Arguments.Substring(index + 3);
				index = s.IndexOf("#!#");
				string newComputerIdentifier = s.Substring(0, index);
				string originalComputerIdentifier = s.Substring(index + 3);

				Thread thrAsync = new Thread(AcknowledgeCommandRequestAsyncImpl);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(id);
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void SendDetailsCloudAsync()
		{
			try
			{
				Thread thrAsync = new Thread(SendDetailsCloudAsyncImpl);
				thrAsync.Priority = ThreadPriority.Normal;
				thrAsync.Start();
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// The flag is set before OnDetailsRequest runs, so a second details request that arrives
		/// during the handler or the upload is dropped.
		/// </summary>
		private void SendDetailsCloudAsyncImpl()
		{
			try
			{
				if (_DetailsUpdateIsRunning)
				{
					return;
				}

				_DetailsUpdateIsRunning = true;

				if (OnDetailsRequest != null)
				{
					OnDetailsRequest.Invoke();
				}

				ELLEDEX.Monitor.Cloud.WebService.Cloud webService = null;
				try
				{
					webService = CreateWebServiceClient();

					//Send details update
					webService.SetInstanceDetails(_Username, _Password, _ApiKey, 0, InstanceIdentifier, GetCloudComputerDetails());
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);

					// Cleared in finally so that a failure does not block later details requests.
					_DetailsUpdateIsRunning = false;
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		private void SetPageDetailsAsync(int pageId, Groups pageDetails)
		{
			try
			{
				Thread thrAsync = new Thread(SetPageDetailsAsyncImpl);
				thrAsync.Priority = ThreadPriority.Normal;
				thrAsync.Start(new object[]{pageId, pageDetails});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		/// <summary>
		/// Unpacks the array built by SetPageDetailsAsync, page id first. GetCloudPluginPage
		/// returns null for null groups, and that null is sent as the page.
		/// </summary>
		private void SetPageDetailsAsyncImpl(object obj)
		{
			try
			{
				object[] args = (object[])obj;
				int pageId = (int)args[0];
				Groups groups = (Groups)args[1];
				
				WebService.Cloud webService = null;
				try
				{
					webService = CreateWebServiceClient();
					
					
					webService.SetPluginPageDetails(_Username, _Password, _ApiKey, 0, InstanceIdentifier, pageId, GetCloudPluginPage(pageId, groups));
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Started by the daily timer and once by StartTimers.
		/// </summary>
		private void RefreshDetailsCloudAsync()
		{
			try
			{
				if (!_Started)
				{
					return;
				}

                Thread thrAsync = new Thread(RefreshDetailsCloudAsyncImpl);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start();
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void RefreshDetailsCloudAsyncImpl()
		{
			try
			{
				if (!_Started)
				{
					return;
				}

				DebugPrint("Refreshing account details");

				ELLEDEX.Monitor.Cloud.WebService.Cloud webService = null;
				try
				{
					webService = CreateWebServiceClient();

					//Send detail refresh
					ELLEDEX.Monitor.Cloud.WebService.ServerInfo details = webService.GetServerInfoForAccount(_Username, _Password, _ApiKey, 0);
					
					// Adopts the server's bounds in seconds and moves the current interval inside
					// them. With bounds 10 and 30, an interval of 5000 ms becomes 10000 ms and one
					// of 40000 ms becomes 30000 ms. A null response leaves the bounds and the
					// interval as they were.
					if (details!=null)
					{
						_DefaultInterval = details.MinRefreshInterval;
						_MaxInterval = details.MaxRefreshInterval;
						if (_UpdateTimer.Interval < _DefaultInterval * 1000)
							_UpdateTimer.Interval = (uint)(_DefaultInterval * 1000);
						if (_UpdateTimer.Interval > _MaxInterval * 1000)
							_UpdateTimer.Interval = (uint)(_MaxInterval * 1000);
						// Then applies the response-count rule against the new bounds.
						ModifyIntervalIfCommsError();
					}
					
					DebugPrint("Refreshed details: {min "+_DefaultInterval+", max "+_MaxInterval+"}");
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}
		
		private void SendNotificationToAllDevicesAsync(object obj)
		{
			try
			{
				if (obj == null)
				{
					return;
				}
				
				object[] args = (object[])obj;
				
				string message = (string)args[0];
				NotificationPriority priority = (NotificationPriority)args[1];
						
				ELLEDEX.Monitor.Cloud.WebService.NotificationPriority p;
				
				DebugPrint("Sending notification to all devices with message " + message);
				
				ELLEDEX.Monitor.Cloud.WebService.Cloud webService = null;
				try
				{				
					webService = CreateWebServiceClient();

					p = ELLEDEX.Monitor.Cloud.WebService.NotificationPriority.NORMAL;
					// Maps the public priority to the service's enum; any value other than these
					// three is sent as NORMAL.
					if (priority == NotificationPriority.CRITICAL)
					{
						p = ELLEDEX.Monitor.Cloud.WebService.NotificationPriority.CRITICAL;
					}
					else if (priority == NotificationPriority.ELEVATED)
					{
						p = ELLEDEX.Monitor.Cloud.WebService.NotificationPriority.ELAVATED;
					}
					else if (priority == NotificationPriority.LOW)
					{
						p = ELLEDEX.Monitor.Cloud.WebService.NotificationPriority.LOW;
					}
					
					// The title argument is "[" followed by the local time in day/month/year
					// hours:minutes:seconds form. A false result is only written to debug output,
					// not reported as an exception.
					if (webService.SendNotification(_Username, _Password, _ApiKey, 0, InstanceIdentifier, "[" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), p, message))
					{
						DebugPrint("Notification was sent successfully");
					}
					else
					{
						DebugPrint("Unable to send notification!!!!!!!!!!!!!!!");
					}
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void request_PluginCommand(string arguments, string mobileDeviceIdentifier)
		{
			try
			{
				Thread thrAsync = new Thread(request_PluginCommandAsync);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(new object[]{arguments, mobileDeviceIdentifier});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Arguments are class#!#commandId. For "X#!#7", OnCommandReceived is raised with 7 when X
		/// equals this type's full name. A non-numeric id throws and is reported.
		/// </summary>
		private void request_PluginCommandAsync(object obj)
		{
			try
			{
				object[] args = (object[])obj;
				string arguments = (string)args[0];
				string mobileDeviceIdentifier = (string)args[1];

				int index = arguments.IndexOf("#!#");
				string pluginClassName = arguments.Substring(0, index);

				if (pluginClassName != GetType().FullName)
				{
					DebugPrint("Request does not belong to this plugin");
					return;
				}

				int commandId = int.Parse(arguments.Substring(index + 3));
				if (OnCommandReceived != null)
				{
					OnCommandReceived.Invoke(commandId, mobileDeviceIdentifier);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void request_PluginPageCommand(string arguments, string mobileDeviceIdentifier)
		{
			try
			{
				Thread thrAsync = new Thread(request_PluginPageCommandAsync);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(new object[]{arguments, mobileDeviceIdentifier});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Arguments are class#!#pageId#!#commandId, so "X#!#3#!#9" gives page 3 and command 9.
		/// </summary>
		private void request_PluginPageCommandAsync(object obj)
		{
			try
			{
				object[] args = (object[])obj;
				string arguments = (string)args[0];
				string mobileDeviceIdentifier = (string)args[1];

				int index = arguments.IndexOf("#!#");
				string pluginClassName = arguments.Substring(0, index);

				if (pluginClassName != GetType().FullName)
				{
					DebugPrint("Request does not belong to this plugin");
					return;
				}

				arguments = arguments.Substring(index + 3);
				index = arguments.IndexOf("#!#");
				int pageId = int.Parse(arguments.Substring(0, index));
				int commandId = int.Parse(arguments.Substring(index + 3));
				if (OnPageCommandReceived != null)
				{
					OnPageCommandReceived.Invoke(pageId, commandId, mobileDeviceIdentifier);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		private void request_PluginPage(string arguments, string mobileDeviceIdentifier)
		{
			try
			{
				Thread thrAsync = new Thread(request_PluginPageAsync);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(new object[]{arguments, mobileDeviceIdentifier});
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Arguments are class#!#pageId; the page id must parse as an integer.
		/// </summary>
		private void request_PluginPageAsync(object obj)
		{
			try
			{
				object[] args = (object[])obj;
				string arguments = (string)args[0];
				string mobileDeviceIdentifier = (string)args[1];

				int index = arguments.IndexOf("#!#");
				string pluginClassName = arguments.Substring(0, index);

				if (pluginClassName != GetType().FullName)
				{
					DebugPrint("Request does not belong to this plugin");
					return;
				}

				int pageId = int.Parse(arguments.Substring(index + 3));
				if (OnPageRequest != null)
				{
					OnPageRequest.Invoke(pageId, mobileDeviceIdentifier);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Arguments are requestId#!#password, and the password is everything after the first
		/// separator. The stored password is replaced before the acknowledgement thread starts, so
		/// the acknowledgement and every later call use the new one. It is kept only in memory and
		/// is overwritten by the next Start.
		/// </summary>
		private void request_ChangePassword(ELLEDEX.Monitor.Cloud.WebService.Request r)
		{
			try
			{
				int i = r.Arguments.IndexOf("#!#");
				int requestId = int.Parse(r.Arguments.Substring(0, i));

				string password = r.Arguments.Substring(i + 3);
				_Password = password;

				Thread thrAsync = new Thread(AcknowledgeCommandRequestAsyncImpl);
				thrAsync.Priority = ThreadPriority.BelowNormal;
				thrAsync.Start(requestId);
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Receives the request id as a boxed int and acknowledges it, using the current
		/// credentials and identifier.
		/// </summary>
		private void AcknowledgeCommandRequestAsyncImpl(object obj)
		{
			try
			{
				int requestId = (int)obj;

				WebService.Cloud webService = null;
				try
				{
					webService = CreateWebServiceClient();
					webService.AcknowledgeCommandRequest(this._Username, this._Password, this._ApiKey, 0, InstanceIdentifier, requestId);
				}
				catch (Exception ex)
				{
					SendExceptionToHandler(ex);
				}
				finally
				{
					DisposeWebServiceClient(webService);
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}
		}

		/// <summary>
		/// Built fresh for each poll, so changes to the uptime, description or identifier appear in
		/// the next registration.
		/// </summary>
		private ELLEDEX.Monitor.Cloud.WebService.ComputerInformation GetCloudComputerInformation()
		{
			ELLEDEX.Monitor.Cloud.WebService.ComputerInformation cloudInfo = new ELLEDEX.Monitor.Cloud.WebService.ComputerInformation();

			cloudInfo.ComputerType = 4;
			cloudInfo.Description = _Description;
			cloudInfo.Group = _Group;
			cloudInfo.Identifier = InstanceIdentifier;
			cloudInfo.Name = _Name;
			cloudInfo.UpTime = GetUptimeString();
			cloudInfo.NotifyWhenOffline = this._NotifyWhenOffline;
			cloudInfo.ClientVersion = ClientVersionString;

			return cloudInfo;
		}

		/// <summary>
		/// Snapshot for a details upload; its plugin groups come from the last SetDetails(Groups)
		/// call.
		/// </summary>
		private ELLEDEX.Monitor.Cloud.WebService.ComputerDetails GetCloudComputerDetails()
		{
			ELLEDEX.Monitor.Cloud.WebService.ComputerDetails cloudDetails = new ELLEDEX.Monitor.Cloud.WebService.ComputerDetails();

			cloudDetails.AgentCurrentVersion = 0;
			cloudDetails.ComputerType = 4;
			cloudDetails.Identifier = InstanceIdentifier;
			cloudDetails.UpTime = GetUptimeString();
			cloudDetails.Plugins = GetCloudPluginGroups();

			return cloudDetails;
		}

		private ELLEDEX.Monitor.Cloud.WebService.PluginGroup[] GetCloudPluginGroups()
		{
			return GetCloudPluginGroups(_InstanceDetails);
		}

		/// <summary>
		/// Null input gives an empty array. Groups that convert to null are left out, and an
		/// exception stops the loop and keeps the groups converted so far, so the result is never
		/// null.
		/// </summary>
		private ELLEDEX.Monitor.Cloud.WebService.PluginGroup[] GetCloudPluginGroups(Groups groups)
		{
			List<ELLEDEX.Monitor.Cloud.WebService.PluginGroup> l = new List<ELLEDEX.Monitor.Cloud.WebService.PluginGroup>();

			try
			{

				if (groups != null)
				{
					foreach (Group g in groups)
					{
						ELLEDEX.Monitor.Cloud.WebService.PluginGroup pluginGroup = GetCloudPluginGroup(g);

						if (pluginGroup != null)
						{
							l.Add(pluginGroup);
						}
					}
				}
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}

			return l.ToArray();
		}

		/// <summary>
		/// Returns null for null groups or on failure. The groups are first added to a new Groups
		/// collection holding the same Group objects, and that new collection is converted.
		/// </summary>
		private ELLEDEX.Monitor.Cloud.WebService.PluginPage GetCloudPluginPage(int pageId, Groups groups)
		{
			try
			{
				if (groups == null)
				{
					return null;
				}
				
				Groups groups2 = new Groups();
				foreach (Group group in groups)
				{
					groups2.Add(group);
				}
				
				ELLEDEX.Monitor.Cloud.WebService.PluginPage cloudGroup = new ELLEDEX.Monitor.Cloud.WebService.PluginPage();
				cloudGroup.PluginClassName = this.GetType().FullName;
				
				cloudGroup.PageId = pageId;
				cloudGroup.Groups = GetCloudPluginGroups(groups2);
				
				return cloudGroup;
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}

			return null;
		}

		/// <summary>
		/// Each non-null item becomes one PluginItem with its title and subtitle, and the first
		/// type that matches adds its type, id or input value. An item of none of these types is
		/// still sent with only its title and subtitle. An exception returns null, which drops the
		/// whole group.
		/// </summary>
		private ELLEDEX.Monitor.Cloud.WebService.PluginGroup GetCloudPluginGroup(Group group)
		{
			try
			{
				if (group == null)
				{
					return null;
				}

				ELLEDEX.Monitor.Cloud.WebService.PluginGroup cloudGroup = new ELLEDEX.Monitor.Cloud.WebService.PluginGroup();
				cloudGroup.Title = group.Title;

				List<ELLEDEX.Monitor.Cloud.WebService.PluginItem> l = new List<ELLEDEX.Monitor.Cloud.WebService.PluginItem>();

				foreach (Item i in group.Items)
				{
					if (i != null)
					{
						ELLEDEX.Monitor.Cloud.WebService.PluginItem cloudItem = new ELLEDEX.Monitor.Cloud.WebService.PluginItem();
						cloudItem.Title = i.Title;
						cloudItem.Subtitle = i.Subtitle;
						
						if (i is SimpleItem)
						{
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.VALUE;
							
							SimpleItem s = (SimpleItem)i;
							// A style other than these three leaves Style at the PluginItem
							// default.
							if (s.Style == SimpleItemStyle.INFORMATION)
							{
								cloudItem.Style = ELLEDEX.Monitor.Cloud.WebService.PluginItemStyle.INFORMATION;
							}
							if (s.Style == SimpleItemStyle.WARNING)
							{
								cloudItem.Style = ELLEDEX.Monitor.Cloud.WebService.PluginItemStyle.WARNING;
							}
							if (s.Style == SimpleItemStyle.ERROR)
							{
								cloudItem.Style = ELLEDEX.Monitor.Cloud.WebService.PluginItemStyle.ERROR;
							}
						}
						else if (i is PageItem)
						{
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.PAGE;
							cloudItem.Id = ((PageItem)i).PageId;
						}
						else if (i is CommandItem)
						{
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.COMMAND;
							cloudItem.Id = ((CommandItem)i).CommandId;
						}
						else if (i is TextInputItem)
						{
							TextInputItem textInput = (TextInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TEXT;
							cloudItem.InputId = textInput.InputId;
							cloudItem.InputValue = textInput.Value;
						}
						else if (i is NumberInputItem)
						{
							NumberInputItem numberInput = (NumberInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_NUMBER;
							cloudItem.InputId = numberInput.InputId;
							cloudItem.InputValue = numberInput.Value.ToString();
						}
						else if (i is DateInputItem)
						{
							DateInputItem dateInput = (DateInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATE;
							cloudItem.InputId = dateInput.InputId;
							cloudItem.InputValue = dateInput.Value == null? String.Empty : dateInput.Value.ToString();
						}
						else if (i is TimeInputItem)
						{
							TimeInputItem timeInput = (TimeInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_TIME;
							cloudItem.InputId = timeInput.InputId;
							cloudItem.InputValue = timeInput.Value == null? String.Empty : timeInput.Value.ToString();
						}
						else if (i is DateTimeInputItem)
						{
							DateTimeInputItem dateTimeInput = (DateTimeInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_DATETIME;
							cloudItem.InputId = dateTimeInput.InputId;
							cloudItem.InputValue = dateTimeInput.Value == null? String.Empty : dateTimeInput.Value.ToString();
						}
						else if (i is PickListInputItem)
						{
							PickListInputItem pickListInput = (PickListInputItem)i;
							
							cloudItem.PluginClassName = this.GetType().FullName;
							cloudItem.Type = ELLEDEX.Monitor.Cloud.WebService.PluginItemType.INPUT_PICKLIST;
							cloudItem.InputId = pickListInput.InputId;
							// Sends the id of the selected item as the value, or an empty string
							// when nothing is selected, plus every available choice.
							cloudItem.InputValue = pickListInput.Value == null? String.Empty : pickListInput.Value.Id.ToString();
							if (pickListInput.Items != null)
							{
								List<ELLEDEX.Monitor.Cloud.WebService.PluginListItem> l2 = new List<ELLEDEX.Monitor.Cloud.WebService.PluginListItem>();
								foreach (PickListItem plitem in pickListInput.Items)
								{
									ELLEDEX.Monitor.Cloud.WebService.PluginListItem cloudListItem = new ELLEDEX.Monitor.Cloud.WebService.PluginListItem();
									cloudListItem.Id = plitem.Id;
									cloudListItem.Name = plitem.Name;
									cloudListItem.Description = plitem.Description;
									l2.Add(cloudListItem);
								}
								cloudItem.ListItems = l2.ToArray();
							}
						}

						l.Add(cloudItem);
					}
				}

				cloudGroup.Items = l.ToArray();

				return cloudGroup;
			}
			catch (Exception ex)
			{
				SendExceptionToHandler(ex);
			}

			return null;
		}
		
		/// <summary>
		/// Seconds since the last successful start, cut to whole seconds.
		/// </summary>
		private string GetUptimeString()
		{
			TimeSpan ticksToNow = System.DateTime.Now - _StartTime;
			return GetTimeString((int)ticksToNow.TotalSeconds);
		}

		/// <summary>
		/// Drops any leftover seconds and always shows days, hours and minutes. For example, 90061
		/// gives "1 day, 1 hour, 1 minute", 59 gives "0 days, 0 hours, 0 minutes", and zero or a
		/// negative number gives an empty string.
		/// </summary>
		private string GetTimeString(int intervalInSec)
		{
			if (intervalInSec <= 0)
			{
				return string.Empty;
			}

			string val;
			int days, hours, minutes;
			int secondsInMin, secondsInHour, secondsInDay;

			secondsInMin = 60;
			secondsInHour = secondsInMin * 60;
			secondsInDay = secondsInHour * 24;

			val = string.Empty;

			days = intervalInSec / secondsInDay;
			val += days.ToString() + " day" + ((days == 1) ? string.Empty : "s");

			intervalInSec = intervalInSec % secondsInDay;
			hours = intervalInSec / secondsInHour;
			val += ", " + hours.ToString() + " hour" + ((hours == 1) ? string.Empty : "s");

			intervalInSec = intervalInSec % secondsInHour;
			minutes = intervalInSec / secondsInMin;
			val += ", " + minutes.ToString() + " minute" + ((minutes == 1) ? string.Empty : "s");

			return val;
		}

		/// <summary>
		/// Backs off one second at a time. With a 5 s interval and a maximum of 15, a sixth empty
		/// response (count 6 &gt; 5) sets 6 s and resets the count, and six more give 7 s, and so
		/// on up to 15. Once requests arrive and the count is zero, the interval returns straight
		/// to the minimum. Counts from 1 to 5 change nothing.
		/// </summary>
		private void ModifyIntervalIfCommsError()
		{
			if (_BadServiceResponseCount > MaxClientBadResponseCount)
			{
				int interval = (int)_UpdateTimer.Interval / 1000;
				if (interval >= _MaxInterval)
				{
					return;
				}

				interval++;
				// Toggling Enabled around the change restarts the countdown from the new interval.
				_UpdateTimer.Enabled = false;
				_UpdateTimer.Interval = (uint)(interval * 1000);
				_UpdateTimer.Enabled = true;

				_BadServiceResponseCount = 0;
			}
			else if (_BadServiceResponseCount == 0)
			{
				//Restore the update interval if smaller
				int pollInterval = (int)_UpdateTimer.Interval / 1000;
				if (pollInterval > _DefaultInterval)
				{
					_UpdateTimer.Enabled = false;
					_UpdateTimer.Interval = (uint)(_DefaultInterval * 1000);
					_UpdateTimer.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Builds a new client for each call. A non-blank dedicated server name becomes the host,
		/// trimmed, over https with a fixed path; otherwise the host is chosen from the username.
		/// </summary>
		private WebService.Cloud CreateWebServiceClient()
		{
			//Create web service client
			ELLEDEX.Monitor.Cloud.WebService.Cloud ws = null;

			if (ws == null)
			{
				ws = new WebService.Cloud();

				if (_DedicatedServerName != null && _DedicatedServerName.Trim().Length > 0)
				{
					ws.Url = "https://" + _DedicatedServerName.Trim() + "/apiservice.asmx";
				}
				else
				{
					string serverName = GetCloudServerName(_Username);
					ws.Url = serverName;
				}

			}	
			

			return ws;
		}

		/// <summary>
		/// Accepts null because creation may have failed before any client existed.
		/// </summary>
		private void DisposeWebServiceClient(ELLEDEX.Monitor.Cloud.WebService.Cloud webServiceClient)
		{
			if (webServiceClient == null)
			{
				return;
			}

			webServiceClient.Dispose();
		}

		/// <summary>
		/// With no subscriber, exceptions are dropped without notice.
		/// </summary>
		private void SendExceptionToHandler(Exception ex)
		{
			if (OnExceptionOccurred != null)
			{
				OnExceptionOccurred.Invoke(ex);
			}
		}

		/// <summary>
		/// A null or blank username gets one fixed host. Otherwise the character codes of the
		/// lowercased name are added up and taken modulo 20, which picks one of 20 numbered hosts.
		/// For example, "abcdef" adds up to 597, and 597 mod 20 is 17. The same username always
		/// maps to the same host.
		/// </summary>
		private static string GetCloudServerName(string username)
		{
			if ((username == null) || (username.Trim().Length == 0))
			{
				return "https://api05.jalnelin.com/apiservice.asmx";
			}
			else
			{
				int total = 0;
				username = username.ToLower();
				for (int i = 0; i < username.Length; i++)
				{
					int c = username[i];
					total += c;
				}
				total %= 20;
				return "https://api" + total.ToString() + ".jalnelin.com/apiservice.asmx";
			}
		}
		
		/// <summary>
		/// Hashes the ASCII bytes of the text, so any non-ASCII character is encoded as '?' before
		/// hashing. The 16-byte digest becomes 32 lowercase hex characters, two per byte.
		/// </summary>
		private static string MD5(string val)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5 = null;

			try
			{
				md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

				//Get the bytes from the string
				byte[] b = System.Text.Encoding.ASCII.GetBytes(val);

				//Perform the md5
				b = md5.ComputeHash(b);

				//Conver to string
				string s = string.Empty;
				for (int i = 0; i < b.Length; i++)
				{
					//convert the value, and pad with 0 if needed
					s += b[i].ToString("x2").ToLower();
				}

				return s;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Errors while clearing are ignored so they cannot replace the result or an
				// exception that is already on its way out.
				try
				{
					if (md5 != null)
					{
						md5.Clear();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Output goes through Debug.WriteLine, which is compiled only into builds that define
		/// DEBUG.
		/// </summary>
		private void DebugPrint(string l)
		{
			Print(string.Empty, l);
		}

		private void Print(string title, string value)
		{
			System.Diagnostics.Debug.WriteLine(title + value);
		}

		#endregion
	}
}
