namespace ELLEDEX.Monitor.Cloud.WebService
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComputerDetails))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComputerInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PluginPage))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public abstract class State {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class ErrorType {
        
        private string usernameField;
        
        private int eventIdField;
        
        private string computerIdentifierField;
        
        private string descriptionField;
        
        private string oSDetailsField;
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public int EventId {
            get {
                return this.eventIdField;
            }
            set {
                this.eventIdField = value;
            }
        }
        
        public string ComputerIdentifier {
            get {
                return this.computerIdentifierField;
            }
            set {
                this.computerIdentifierField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string OSDetails {
            get {
                return this.oSDetailsField;
            }
            set {
                this.oSDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class ComputerInformation : State {
        
        private string identifierField;
        
        private string nameField;
        
        private string groupField;
        
        private string descriptionField;
        
        private string upTimeField;
        
        private bool isOnlineField;
        
        private int computerTypeField;
        
        private string iPAddressField;
        
        private bool isReadOnlyField;
        
        private bool notifyWhenOfflineField;
        
        private bool notifyIPChangeField;
        
        private int cPUField;
        
        private int memoryField;
        
        private int usersField;
        
        private int woWPortField;
        
        private int nCriticalField;
        
        private int nElevatedField;
        
        private int nNormalField;
        
        private int nLowField;
        
        private bool maintenanceField;
        
        private string clientVersionField;
        
        private string featuresField;
        
        public string Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string UpTime {
            get {
                return this.upTimeField;
            }
            set {
                this.upTimeField = value;
            }
        }
        
        public bool IsOnline {
            get {
                return this.isOnlineField;
            }
            set {
                this.isOnlineField = value;
            }
        }
        
        public int ComputerType {
            get {
                return this.computerTypeField;
            }
            set {
                this.computerTypeField = value;
            }
        }
        
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        public bool IsReadOnly {
            get {
                return this.isReadOnlyField;
            }
            set {
                this.isReadOnlyField = value;
            }
        }
        
        public bool NotifyWhenOffline {
            get {
                return this.notifyWhenOfflineField;
            }
            set {
                this.notifyWhenOfflineField = value;
            }
        }
        
        public bool NotifyIPChange {
            get {
                return this.notifyIPChangeField;
            }
            set {
                this.notifyIPChangeField = value;
            }
        }
        
        public int CPU {
            get {
                return this.cPUField;
            }
            set {
                this.cPUField = value;
            }
        }
        
        public int Memory {
            get {
                return this.memoryField;
            }
            set {
                this.memoryField = value;
            }
        }
        
        public int Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        public int WoWPort {
            get {
                return this.woWPortField;
            }
            set {
                this.woWPortField = value;
            }
        }
        
        public int NCritical {
            get {
                return this.nCriticalField;
            }
            set {
                this.nCriticalField = value;
            }
        }
        
        public int NElevated {
            get {
                return this.nElevatedField;
            }
            set {
                this.nElevatedField = value;
            }
        }
        
        public int NNormal {
            get {
                return this.nNormalField;
            }
            set {
                this.nNormalField = value;
            }
        }
        
        public int NLow {
            get {
                return this.nLowField;
            }
            set {
                this.nLowField = value;
            }
        }
        
        public bool Maintenance {
            get {
                return this.maintenanceField;
            }
            set {
                this.maintenanceField = value;
            }
        }
        
        public string ClientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
        
        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class PluginPage : State {
        
        private int pageIdField;
        
        private string pluginClassNameField;
        
        private PluginGroup[] groupsField;
        
        public int PageId {
            get {
                return this.pageIdField;
            }
            set {
                this.pageIdField = value;
            }
        }
        
        public string PluginClassName {
            get {
                return this.pluginClassNameField;
            }
            set {
                this.pluginClassNameField = value;
            }
        }
        
        public PluginGroup[] Groups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class PluginGroup {
        
        private string titleField;
        
        private PluginItem[] itemsField;
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public PluginItem[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class PluginItem {
        
        private int idField;
        
        private string inputIdField;
        
        private string inputValueField;
        
        private string pluginClassNameField;
        
        private string titleField;
        
        private string subtitleField;
        
        private PluginItemType typeField;
        
        private PluginItemStyle styleField;
        
        private PluginListItem[] listItemsField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string InputId {
            get {
                return this.inputIdField;
            }
            set {
                this.inputIdField = value;
            }
        }
        
        public string InputValue {
            get {
                return this.inputValueField;
            }
            set {
                this.inputValueField = value;
            }
        }
        
        public string PluginClassName {
            get {
                return this.pluginClassNameField;
            }
            set {
                this.pluginClassNameField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Subtitle {
            get {
                return this.subtitleField;
            }
            set {
                this.subtitleField = value;
            }
        }
        
        public PluginItemType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public PluginItemStyle Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        public PluginListItem[] ListItems {
            get {
                return this.listItemsField;
            }
            set {
                this.listItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class PluginListItem {
        
        private int idField;
        
        private string nameField;
        
        private string descriptionField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class Request {
        
        private string computerIdentifierField;
        
        private string mobileDeviceIdentifierField;
        
        private Command commandField;
        
        private string argumentsField;
        
        public string ComputerIdentifier {
            get {
                return this.computerIdentifierField;
            }
            set {
                this.computerIdentifierField = value;
            }
        }
        
        public string MobileDeviceIdentifier {
            get {
                return this.mobileDeviceIdentifierField;
            }
            set {
                this.mobileDeviceIdentifierField = value;
            }
        }
        
        public Command Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
            }
        }
        
        public string Arguments {
            get {
                return this.argumentsField;
            }
            set {
                this.argumentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class ComputerDetails : State {
        
        private string identifierField;
        
        private string upTimeField;
        
        private bool isOnlineField;
        
        private int processorCountField;
        
        private string totalMemoryField;
        
        private string freeMemoryField;
        
        private string cPUUsageField;
        
        private int computerTypeField;
        
        private int agentCurrentVersionField;
        
        private string agentCurrentVersionTextField;
        
        private bool agentIsUpToDateField;
        
        private bool isReadOnlyField;
        
        private long lastPingRoundtripTimeField;
        
        private string pingAddressField;
        
        private int nCriticalField;
        
        private int nElevatedField;
        
        private int nNormalField;
        
        private int nLowField;
        
        private PluginGroup[] pluginsField;
        
        private bool maintenanceField;
        
        private string featuresField;
        
        private string notesField;
        
        private int oSField;
        
        private int archField;
        
        public string Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        public string UpTime {
            get {
                return this.upTimeField;
            }
            set {
                this.upTimeField = value;
            }
        }
        
        public bool IsOnline {
            get {
                return this.isOnlineField;
            }
            set {
                this.isOnlineField = value;
            }
        }
        
        public int ProcessorCount {
            get {
                return this.processorCountField;
            }
            set {
                this.processorCountField = value;
            }
        }
        
        public string TotalMemory {
            get {
                return this.totalMemoryField;
            }
            set {
                this.totalMemoryField = value;
            }
        }
        
        public string FreeMemory {
            get {
                return this.freeMemoryField;
            }
            set {
                this.freeMemoryField = value;
            }
        }
        
        public string CPUUsage {
            get {
                return this.cPUUsageField;
            }
            set {
                this.cPUUsageField = value;
            }
        }
        
        public int ComputerType {
            get {
                return this.computerTypeField;
            }
            set {
                this.computerTypeField = value;
            }
        }
        
        public int AgentCurrentVersion {
            get {
                return this.agentCurrentVersionField;
            }
            set {
                this.agentCurrentVersionField = value;
            }
        }
        
        public string AgentCurrentVersionText {
            get {
                return this.agentCurrentVersionTextField;
            }
            set {
                this.agentCurrentVersionTextField = value;
            }
        }
        
        public bool AgentIsUpToDate {
            get {
                return this.agentIsUpToDateField;
            }
            set {
                this.agentIsUpToDateField = value;
            }
        }
        
        public bool IsReadOnly {
            get {
                return this.isReadOnlyField;
            }
            set {
                this.isReadOnlyField = value;
            }
        }
        
        public long LastPingRoundtripTime {
            get {
                return this.lastPingRoundtripTimeField;
            }
            set {
                this.lastPingRoundtripTimeField = value;
            }
        }
        
        public string PingAddress {
            get {
                return this.pingAddressField;
            }
            set {
                this.pingAddressField = value;
            }
        }
        
        public int NCritical {
            get {
                return this.nCriticalField;
            }
            set {
                this.nCriticalField = value;
            }
        }
        
        public int NElevated {
            get {
                return this.nElevatedField;
            }
            set {
                this.nElevatedField = value;
            }
        }
        
        public int NNormal {
            get {
                return this.nNormalField;
            }
            set {
                this.nNormalField = value;
            }
        }
        
        public int NLow {
            get {
                return this.nLowField;
            }
            set {
                this.nLowField = value;
            }
        }
        
        public PluginGroup[] Plugins {
            get {
                return this.pluginsField;
            }
            set {
                this.pluginsField = value;
            }
        }
        
        public bool Maintenance {
            get {
                return this.maintenanceField;
            }
            set {
                this.maintenanceField = value;
            }
        }
        
        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public int OS {
            get {
                return this.oSField;
            }
            set {
                this.oSField = value;
            }
        }
        
        public int Arch {
            get {
                return this.archField;
            }
            set {
                this.archField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.example/Monitoring")]
    public class ServerInfo {
        
        private int buildNumberField;
        
        private string titleField;
        
        private string webSiteField;
        
        private string supportEmailField;
        
        private bool isCustomServerField;
        
        private int minRefreshIntervalField;
        
        private int maxRefreshIntervalField;
        
        private int maxStepBackIntervalField;
        
        public int BuildNumber {
            get {
                return this.buildNumberField;
            }
            set {
                this.buildNumberField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string WebSite {
            get {
                return this.webSiteField;
            }
            set {
                this.webSiteField = value;
            }
        }
        
        public string SupportEmail {
            get {
                return this.supportEmailField;
            }
            set {
                this.supportEmailField = value;
            }
        }
        
        public bool IsCustomServer {
            get {
                return this.isCustomServerField;
            }
            set {
                this.isCustomServerField = value;
            }
        }
        
        public int MinRefreshInterval {
            get {
                return this.minRefreshIntervalField;
            }
            set {
                this.minRefreshIntervalField = value;
            }
        }
        
        public int MaxRefreshInterval {
            get {
                return this.maxRefreshIntervalField;
            }
            set {
                this.maxRefreshIntervalField = value;
            }
        }
        
        public int MaxStepBackInterval {
            get {
                return this.maxStepBackIntervalField;
            }
            set {
                this.maxStepBackIntervalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void AcknowledgeCommandRequestCompletedEventHandler(object sender, AcknowledgeCommandRequestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetServerInfoForAccountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetServerInfoForAccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ServerInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ServerInfo)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterInstanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegisterInstanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Request[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Request[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SendNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AcknowledgeCommandRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AcknowledgeCommandRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}

internal interface IQueryResult
{
    void Acknowledge();
}

namespace ELLEDEX.Monitor.Cloud
{
    public enum SimpleItemStyle {
        
        INFORMATION = 1,
        
        WARNING = 2,
        
        ERROR = 3,
    }
    
    public enum NotificationPriority {
        
        CRITICAL = 3,
        
        ELEVATED = 2,
        
        NORMAL = 1,
        
        LOW = 0,
    }
}
