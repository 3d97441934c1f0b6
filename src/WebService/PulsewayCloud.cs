#pragma warning disable 1591

namespace ELLEDEX.Monitor.Cloud.WebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cloud.melderel.com/Cloud")]
    public enum Command {
        
        UNKNOWN,
        
        GET_COMPUTER_DETAILS,
        
        GET_SERVICES,
        
        START_SERVICE,
        
        STOP_SERVICE,
        
        PAUSE_SERVICE,
        
        SHUTDOWN,
        
        RESTART,
        
        LOGOFF,
        
        GET_HARDDRIVES,
        
        GET_LOGGEDINUSERS,
        
        GET_PROCESSES,
        
        KILL_PROCESS,
        
        SUSPEND,
        
        HIBERNATE,
        
        POWEROFF,
        
        GET_SCHEDULEDTASKS,
        
        RUN_SCHEDULEDTASK,
        
        STOP_SCHEDULEDTASK,
        
        LOGOFF_USER,
        
        GET_NETWORKSTATUS,
        
        STOP_MONITORING_SERVICE,
        
        DISABLE_MONITORING_SERVICE,
        
        RUN_COMMAND,
        
        GET_COMMANDPROMPTSTATE,
        
        STOP_COMMANDPROMPT,
        
        RESTART_SERVICE,
        
        SEND_WAKEONLAN,
        
        GET_EVENTLOG,
        
        UPDATE_SOFTWARE,
        
        STOP_COMMAND,
        
        LOCK,
        
        GET_EVENTLOG_SOURCES,
        
        GET_EVENTLOG_ITEMS,
        
        SET_SERVICE_STARTUP_TYPE,
        
        GET_HARDWARE_INFO,
        
        CHANGE_PASSWORD,
        
        GET_CPU_HISTORY,
        
        GET_MEMORY_HISTORY,
        
        GET_NETWORK_HISTORY,
        
        GET_TEMPERATURE_HISTORY,
        
        GET_FAN_HISTORY,
        
        CHECK_FOR_UPDATES,
        
        STOP_NOTIFICATION,
        
        RESUME_NOTIFICATION,
        
        GET_PING_HISTORY,
        
        GET_PORT_STATUS,
        
        IIS_GET_DETAILS,
        
        IIS_GET_WEB_SITES,
        
        IIS_GET_APPLICATION_POOLS,
        
        IIS_STOP_WEB_SITE,
        
        IIS_START_WEB_SITE,
        
        IIS_STOP_APPLICATION_POOL,
        
        IIS_START_APPLICATION_POOL,
        
        IIS_RECYCLE_APPLICATION_POOL,
        
        RESUME_ALL_NOTIFICATIONS,
        
        IIS_RESTART_WEB_SITE,
        
        AD_GET_DETAILS,
        
        AD_GET_LOCKED_USERS,
        
        AD_SEARCH_USERS,
        
        AD_DISABLE_USER,
        
        AD_ENABLE_USER,
        
        AD_UNLOCK_USER,
        
        AD_RESET_USER_PASSWORD,
        
        AD_GET_USER,
        
        AD_GET_GROUP,
        
        AD_SEARCH_GROUPS,
        
        RELOAD_PC_CONFIGURATION,
        
        GET_PC_CONFIGURATION,
        
        GET_COMPUTER_INFORMATION,
        
        SEND_MESSAGE_TO_LOGGED_IN_USER,
        
        SEND_MESSAGE_TO_ALL_LOGGED_IN_USERS,
        
        CHANGE_UNIQUE_IDENTIFIER,
        
        LOGOFF_ALL_USERS,
        
        AD_GET_USER_GROUPS,
        
        AD_REMOVE_USER_FROM_GROUP,
        
        AD_ADD_USER_TO_GROUP,
        
        AD_SET_USER_DEFAULT_GROUP,
        
        GET_FOLDER_CONTENT,
        
        GET_FILE_CONTENT,
        
        EMAIL_FILE,
        
        EMAIL_FOLDER,
        
        COPY_FILE,
        
        COPY_FOLDER,
        
        MOVE_FILE,

        MOVE_FOLDER,

        DELETE_FILE,

        DELETE_FOLDER,

        UPDATE_SERVER_INFO,

        WU_GET_STATUS,

        WU_CHECK_FOR_UPDATES,

        WU_INSTALL_UPDATES,
        
        EXCHANGE_GET_INFO,
        
        EXCHANGE_SEARCH_MAILBOXES,
        
        EXCHANGE_GET_MAILBOX_STATISTICS,

        EXCHANGE_TEST_MAILBOX_MAPI_CONNECTIVITY,

        EXCHANGE_MAILBOX_HIDE_FROM_GAL,

        EXCHANGE_MAILBOX_SHOW_IN_GAL,

        EXCHANGE_GET_MAILBOX,

        EXCHANGE_GET_QUEUES_WITH_MINIMUM_MESSAGE_COUNT,

        EXCHANGE_GET_QUEUE,

        EXCHANGE_GET_SERVER_HEALTH,

        EXCHANGE_GET_MAILBOX_PROTOCOLS,

        EXCHANGE_ENABLE_MAILBOX_PROTOCOL,

        EXCHANGE_DISABLE_MAILBOX_PROTOCOL,

        EXCHANGE_GET_SERVER_QUEUES,

        EXCHANGE_SUSPEND_QUEUE,

        EXCHANGE_RETRY_QUEUE,

        EXCHANGE_RESUME_QUEUE,

        GET_PERFORMANCE_COUNTERS_CATEGORIES,

        GET_PERFORMANCE_COUNTERS_CATEGORY,

        GET_INSTALLED_APPLICATIONS,

        GET_INSTALLED_APPLICATION_DETAILS,

        GET_VIRTUAL_SERVER,

        GET_VIRTUAL_MACHINE,

        EXECUTE_VIRTUAL_MACHINE_COMMAND,

        WU_CHECK_AND_INSTALL,

        WU_CHECK_INSTALL_AND_RESTART,

        GET_SCREENS,
        
        GET_SCREEN_DETAILS,
        
        EMAIL_SCREEN,
        
        GET_PRINTERS,
        
        GET_PRINTER_DETAILS,
        
        DELETE_PRINTER_ALL_JOBS,
        
        DELETE_PRINTER_JOB,
        
        PAUSE_PRINTER_ALL_JOBS,
        
        PAUSE_PRINTER_JOB,
        
        RESUME_PRINTER_ALL_JOBS,
        
        RESUME_PRINTER_JOB,
        
        SET_AS_DEFAULT_PRINTER,
        
        PRINT_TEST_PAGE,
        
        GET_VMWARE_TOPOLOGY,
        
        GET_VMWARE_DATACENTER_DETAILS,
        
        GET_VMWARE_CLUSTER_DETAILS,
        
        GET_VMWARE_HOST_DETAILS,
        
        GET_VMWARE_VM_DETAILS,
        
        EXECUTE_VMWARE_HOST_COMMAND,
        
        EXECUTE_VMWARE_VIRTUAL_MACHINE_COMMAND,
        
        VMWARE_SEARCH,
        
        ERASE_SERVICE_SETTINGS,
        
        PLUGIN_COMMAND,
        
        ENTER_MAINTENANCE_MODE,
        
        EXIT_MAINTENANCE_MODE,
        
        GET_WEBCAM,
        
        PLUGIN_PAGE_COMMAND,
        
        GET_PLUGIN_PAGE,
        
        GET_SQL_SERVER_INFO,
        
        GET_SQL_SERVER_DATABASES,
        
        GET_SQL_SERVER_DATABASE_TABLES,
        
        GET_SQL_SERVER_LOG,
        
        RUN_SQL_QUERY,
        
        GET_SQL_SERVER_AGENT_INFO,
        
        GET_SQL_SERVER_AGENT_JOB_INFO,
        
        RUN_SQL_SERVER_AGENT_JOB,
        
        GET_SQL_SERVER_AGENT_LOG,
        
        GET_SQL_SERVER_AGENT_JOB_HISTORY,
        
        STOP_SQL_SERVER_AGENT_JOB,
        
        BROWSE_SQL_SERVER_TABLE,
        
        GET_SQL_SERVER_QUERY_BOOKMARKS,
        
        ADD_SQL_SERVER_QUERY_BOOKMARK,
        
        DELETE_SQL_SERVER_QUERY_BOOKMARK,
        
        REPLACE_DEVICE_IDENTIFIER,
        
        GET_ALL_STATISTICS,
        
        GET_VMWARE_VM_SNAPSHOTS,
        
        CREATE_VMWARE_VM_SNAPSHOT,
        
        PLUGIN_INPUT_TEXT,
        
        PLUGIN_INPUT_NUMBER,
        
        PLUGIN_INPUT_DATE,
        
        PLUGIN_INPUT_TIME,
        
        PLUGIN_INPUT_DATETIME,
        
        PLUGIN_INPUT_PICKLIST,
        
        DELETE_VMWARE_VM_SNAPSHOT,
        
        REVERT_TO_VMWARE_VM_SNAPSHOT,
        
        RELOAD_GROUP_POLICY,
        
        UNINSTALL_APPLICATION,
        
        RUN_POWERSHELL_COMMAND,
        
        GET_POWERSHELL_COMMANDSTATE,
        
        STOP_POWERSHELL,
        
        GET_CHAT_USER_SESSIONS,
        
        GET_USER_CHAT,
        
        ADD_USER_CHAT_MESSAGE,
        
        STOP_USER_CHAT,
        
        BLOCK_NOTIFICATIONS,
        
        ALLOW_NOTIFICATIONS,
        
        GET_PING_RESPONSES,
        
        GET_PING_RESPONSE_HISTORY,
        
        GET_PERFORMANCE_COUNTER_HISTORY,
        
        GET_HARDWARE_HISTORY,
        
        GET_FILE_TAIL,
        
        GET_SSL_CERTIFICATES,
        
        GET_XENSERVER_HOSTS,
        
        GET_XENSERVER_HOST_DETAILS,
        
        GET_XENSERVER_VMS,
        
        GET_XENSERVER_VM_DETAILS,
        
        EXECUTE_XENSERVER_HOST_COMMAND,
        
        EXECUTE_XENSERVER_VM_COMMAND,
        
        GET_XENSERVER_VM_SNAPSHOTS,
        
        CREATE_XENSERVER_VM_SNAPSHOT,
        
        REVERT_TO_XENSERVER_VM_SNAPSHOT,
        
        GET_URLS,
        
        START_RD_SESSION,
        
        STOP_RD_SESSION,
        
        RESTART_RD_SESSION,
        
        GET_RD_SESSIONS,
        
        GET_AZURE_SUBSCRIPTIONS,
        
        GET_AZURE_SUBSCRIPTION_OVERVIEW,
        
        GET_AZURE_SUBSCRIPTION_DETAILS,
        
        GET_AZURE_VIRTUAL_MACHINE_INSTANCES,
        
        GET_AZURE_VIRTUAL_MACHINE_INSTANCE_DETAILS,
        
        EXECUTE_AZURE_VIRTUAL_MACHINE_INSTANCE_COMMAND,
        
        GET_AMAZON_REGIONS,
        
        GET_AMAZON_OVERVIEW,
        
        GET_AMAZON_VIRTUAL_MACHINE_INSTANCES,
        
        GET_AMAZON_VIRTUAL_MACHINE_INSTANCE_DETAILS,
        
        EXECUTE_AMAZON_VIRTUAL_MACHINE_INSTANCE_COMMAND,
        
        GET_AMAZON_ALARMS,
        
        GET_AMAZON_ALARM_DETAILS,
        
        GET_URL_RESPONSE_TIME_HISTORY,
        
        GET_SNMP_AGENTS,
        
        GET_SNMP_AGENT_VARIABLES,
        
        GET_SECURITY,
        
        GET_WINDOWS_SERVER_BACKUP_OVERVIEW,
        
        ENABLE_WINDOWS_FIREWALL,
        
        DISABLE_WINDOWS_FIREWALL,
        
        GET_WINDOWS_SERVER_BACKUP_JOBS,
        
        START_WINDOWS_SERVER_BACKUP,
        
        WU_HIDE_UPDATE,
        
        GET_ASSETS,
        
        GET_VMWARE_EVENTS,
        
        GET_VMWARE_ALARMS,
        
        ACKNOWLEDGE_VMWARE_ALARM,
        
        GET_VMWARE_VM_SNAPSHOT_DETAILS,
        
        GET_SCOM_OVERVIEW,
        
        GET_SCOM_ALERTS,
        
        CLOSE_SCOM_ALERT,
        
        SCOM_SEARCH,
        
        GET_SCOM_MONITORED_OBJECT_DETAILS,
        
        GET_SCOM_FAVORITES,
        
        EXECUTE_SCOM_MONITORED_OBJECT_ACTION,
        
        SCHEDULE_SCOM_MAINTENANCE_MODE,
        
        GET_SCOM_MONITORED_OBJECT_TASKS,
        
        GET_SCOM_MONITORED_OBJECT_TASK_DETAILS,
        
        START_SCOM_MONITORED_OBJECT_TASK,
        
        GET_SCOM_MONITORED_OBJECT_TASK_RESULTS,
        
        GET_SCOM_MONITORED_OBJECT_TASK_RESULT_DETAILS,
        
        EXECUTE_SCOM_MONITORED_OBJECT_TASK_RESULT_COMMAND,
        
        SEARCH_SCOM_MONITORED_OBJECT_TASKS,
        
        GET_SCOM_LATEST_MONITORED_OBJECT_TASK_RESULT_DETAILS,
        
        EXECUTE_AD_USER_COMMAND,
        
        AD_SET_ACCOUNT_EXPIRATION_DATE,
        
        GET_VIRTUAL_MACHINE_REPLICATION_STATUSES,
        
        EXECUTE_VIRTUAL_MACHINE_REPLICATION_COMMAND,
        
        EXCHANGE_GET_DATABASES,
        
        EXCHANGE_GET_DATABASE,
        
        EXCHANGE_GET_REPLICATION_HEALTH,
        
        EXECUTE_EXCHANGE_DATABASE_COMMAND,
        
        EXCHANGE_GET_SERVER_TRANSPORT_LIMITS,
        
        EXECUTE_EXCHANGE_SERVER_TRANSPORT_LIMIT_COMMAND,
        
        EXCHANGE_GET_RECEIVE_CONNECTORS,
        
        EXCHANGE_GET_RECEIVE_CONNECTOR,
        
        EXECUTE_EXCHANGE_RECEIVE_CONNECTOR_COMMAND,
        
        EXCHANGE_GET_SEND_CONNECTORS,
        
        EXCHANGE_GET_SEND_CONNECTOR,
        
        EXECUTE_EXCHANGE_SEND_CONNECTOR_COMMAND,
        
        GET_ERA_OVERVIEW,
        
        GET_ERA_LICENSE_INFO,
        
        GET_ERA_CLIENTS,
        
        GET_ERA_CLIENT_DETAILS,

        EXECUTE_ERA_CLIENT_TASK,
        
        GET_ERA_CLIENT_SCANS,

        GET_ERA_CLIENT_SCAN_DETAILS,
        
        LOGIN,
        
        GET_ADHOC_REPORT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void GetServerInfoCompletedEventHandler(object sender, GetServerInfoForAccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void GetServerInfoForAccountCompletedEventHandler(object sender, GetServerInfoForAccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cloud.melderel.com/Cloud")]
    public enum NotificationPriority {
        
        CRITICAL,
        
        ELAVATED,
        
        NORMAL,
        
        LOW,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cloud.melderel.com/Cloud")]
    public enum PluginItemStyle {
        
        INFORMATION,
        
        WARNING,
        
        ERROR,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cloud.melderel.com/Cloud")]
    public enum PluginItemType {
        
        VALUE,
        
        PAGE,
        
        COMMAND,
        
        INPUT_TEXT,
        
        INPUT_NUMBER,
        
        INPUT_DATE,
        
        INPUT_TIME,
        
        INPUT_DATETIME,
        
        INPUT_PICKLIST,

        WEB_HOOK,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void RegisterInstanceCompletedEventHandler(object sender, RegisterInstanceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void ReportErrorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void SendNotificationCompletedEventHandler(object sender, SendNotificationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void SetInstanceDetailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void SetPluginPageDetailsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// The client proxy of the cloud web service. Each method sends one SOAP call and waits for
    /// its reply; a failed call throws.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CloudSoap", Namespace="http://cloud.melderel.com/Cloud")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(State))]
    public partial class Cloud : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Cloud() {
            this.Url = global::ELLEDEX.Monitor.Cloud.Properties.Settings.Default.PCMonitorCloud_WebService_Cloud;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/RegisterInstance", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Request[] RegisterInstance(string username, string password, string apiKey, int version, ComputerInformation computerInformation) {
            object[] results = this.Invoke("RegisterInstance", new object[] {
                        username, password, apiKey, version, computerInformation});
            return ((Request[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/GetServerInfoForAccount", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerInfo GetServerInfoForAccount(string username, string password, string apiKey, int version) {
            object[] results = this.Invoke("GetServerInfoForAccount", new object[] {
                        username, password, apiKey, version});
            return ((ServerInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/SetInstanceDetails", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetInstanceDetails(string username, string password, string apiKey, int version, string computerIdentifier, ComputerDetails computerDetails) {
            this.Invoke("SetInstanceDetails", new object[] {
                        username, password, apiKey, version, computerIdentifier, computerDetails});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/SetPluginPageDetails", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPluginPageDetails(string username, string password, string apiKey, int version, string computerIdentifier, int pageId, PluginPage pluginPage) {
            this.Invoke("SetPluginPageDetails", new object[] {
                        username, password, apiKey, version, computerIdentifier, pageId, pluginPage});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/SendNotification", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendNotification(string username, string password, string apiKey, int version, string computerIdentifier, string dateTime, NotificationPriority priority, string message) {
            object[] results = this.Invoke("SendNotification", new object[] {
                        username, password, apiKey, version, computerIdentifier, dateTime, priority, message});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cloud.melderel.com/Cloud/AcknowledgeCommandRequest", RequestNamespace="http://cloud.melderel.com/Cloud", ResponseNamespace="http://cloud.melderel.com/Cloud", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AcknowledgeCommandRequest(string username, string password, string apiKey, int version, string computerIdentifier, int requestId) {
            object[] results = this.Invoke("AcknowledgeCommandRequest", new object[] {
                        username, password, apiKey, version, computerIdentifier, requestId});
            return ((bool)(results[0]));
        }
    }
}

#pragma warning restore 1591
