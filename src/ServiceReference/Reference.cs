namespace Shock.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HighscoreTable", Namespace="http://demo.games.example/Shock", IsReference=true)]
    public partial class HighscoreTable : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ServiceReference.HighscoreEntry> EntriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] HighscoresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ServiceReference.NetworkResult NetworkResultField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ServiceReference.HighscoreEntry> Entries {
            get {
                return this.EntriesField;
            }
            set {
                this.EntriesField = value;
                this.RaisePropertyChanged("Entries");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] Highscores {
            get {
                return this.HighscoresField;
            }
            set {
                this.HighscoresField = value;
                this.RaisePropertyChanged("Highscores");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ServiceReference.NetworkResult NetworkResult {
            get {
                return this.NetworkResultField;
            }
            set {
                this.NetworkResultField = value;
                this.RaisePropertyChanged("NetworkResult");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NetworkResult", Namespace="http://demo.games.example/Shock", IsReference=true)]
    public partial class NetworkResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSucceededField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResultField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                this.AliasField = value;
                this.RaisePropertyChanged("Alias");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
                this.RaisePropertyChanged("Data");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.RaisePropertyChanged("ErrorCode");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSucceeded {
            get {
                return this.HasSucceededField;
            }
            set {
                this.HasSucceededField = value;
                this.RaisePropertyChanged("HasSucceeded");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportHighscoreTable", Namespace="http://demo.games.example/Shock", IsReference=true)]
    public partial class ReportHighscoreTable : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CurrentScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ServiceReference.HighscoreEntry> DailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DailyOffsetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsNewHighscoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ServiceReference.HighscoreEntry> MonthlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MonthlyOffsetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] ReportHighscoresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ServiceReference.NetworkResult NetworkResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ServiceReference.HighscoreEntry> WeeklyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WeeklyOffsetField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrentScore {
            get {
                return this.CurrentScoreField;
            }
            set {
                this.CurrentScoreField = value;
                this.RaisePropertyChanged("CurrentScore");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ServiceReference.HighscoreEntry> Daily {
            get {
                return this.DailyField;
            }
            set {
                this.DailyField = value;
                this.RaisePropertyChanged("Daily");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DailyOffset {
            get {
                return this.DailyOffsetField;
            }
            set {
                this.DailyOffsetField = value;
                this.RaisePropertyChanged("DailyOffset");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNewHighscore {
            get {
                return this.IsNewHighscoreField;
            }
            set {
                this.IsNewHighscoreField = value;
                this.RaisePropertyChanged("IsNewHighscore");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ServiceReference.HighscoreEntry> Monthly {
            get {
                return this.MonthlyField;
            }
            set {
                this.MonthlyField = value;
                this.RaisePropertyChanged("Monthly");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MonthlyOffset {
            get {
                return this.MonthlyOffsetField;
            }
            set {
                this.MonthlyOffsetField = value;
                this.RaisePropertyChanged("MonthlyOffset");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ReportHighscores {
            get {
                return this.ReportHighscoresField;
            }
            set {
                this.ReportHighscoresField = value;
                this.RaisePropertyChanged("ReportHighscores");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ServiceReference.NetworkResult NetworkResult {
            get {
                return this.NetworkResultField;
            }
            set {
                this.NetworkResultField = value;
                this.RaisePropertyChanged("NetworkResult");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ServiceReference.HighscoreEntry> Weekly {
            get {
                return this.WeeklyField;
            }
            set {
                this.WeeklyField = value;
                this.RaisePropertyChanged("Weekly");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WeeklyOffset {
            get {
                return this.WeeklyOffsetField;
            }
            set {
                this.WeeklyOffsetField = value;
                this.RaisePropertyChanged("WeeklyOffset");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HighscoreEntry", Namespace="http://demo.games.example/Shock", IsReference=true)]
    public partial class HighscoreEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCurrentPlayerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReflexesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WhenField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCurrentPlayer {
            get {
                return this.IsCurrentPlayerField;
            }
            set {
                this.IsCurrentPlayerField = value;
                this.RaisePropertyChanged("IsCurrentPlayer");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Reflexes {
            get {
                return this.ReflexesField;
            }
            set {
                this.ReflexesField = value;
                this.RaisePropertyChanged("Reflexes");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Score {
            get {
                return this.ScoreField;
            }
            set {
                this.ScoreField = value;
                this.RaisePropertyChanged("Score");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime When {
            get {
                return this.WhenField;
            }
            set {
                this.WhenField = value;
                this.RaisePropertyChanged("When");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://demo.games.example/Shock", ConfigurationName="ServiceReference.IShockDataService")]
    public interface IShockDataService {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/CheckForHighscore", ReplyAction=
            "http://demo.games.example/Shock/IShockDataService/CheckForHighscoreResponse")]
        System.IAsyncResult BeginCheckForHighscore(int score, System.AsyncCallback callback, object asyncState);

        bool EndCheckForHighscore(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/GetDailyHighscoreTable", ReplyAction=
            "http://demo.games.example/Shock/IShockDataService/GetDailyHighscoreTableResponse")]
        System.IAsyncResult BeginGetDailyHighscoreTable(System.AsyncCallback callback, object asyncState);

        HighscoreTable EndGetDailyHighscoreTable(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/GetReportHighscoreTable", ReplyAction=
            "http://demo.games.example/Shock/IShockDataService/GetReportHighscoreTableRespon" +
            "se")]
        System.IAsyncResult BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState);

        ReportHighscoreTable EndGetReportHighscoreTable(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/AddGetReportHighscoreTable", ReplyAction=
            "http://demo.games.example/Shock/IShockDataService/AddGetReportHighscoreTableRes" +
            "ponse")]
        System.IAsyncResult BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState);

        ReportHighscoreTable EndAddGetReportHighscoreTable(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/UserSignUp", ReplyAction="http://demo.games.example/Shock/IShockDataService/UserSignUpResponse")]
        System.IAsyncResult BeginUserSignUp(string email, string password, string alias, System.AsyncCallback callback, object asyncState);

        NetworkResult EndUserSignUp(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/UserLogin", ReplyAction="http://demo.games.example/Shock/IShockDataService/UserLoginResponse")]
        System.IAsyncResult BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState);

        NetworkResult EndUserLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/SendReminderEmail", ReplyAction=
            "http://demo.games.example/Shock/IShockDataService/SendReminderEmailResponse")]
        System.IAsyncResult BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState);

        NetworkResult EndSendReminderEmail(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://demo.games.example/Shock/IShockDataService/AddFeedback", ReplyAction="http://demo.games.example/Shock/IShockDataService/AddFeedbackResponse")]
        System.IAsyncResult BeginAddFeedback(string feature, string name, string feedback, System.AsyncCallback callback, object asyncState);

        NetworkResult EndAddFeedback(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CheckForHighscoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public CheckForHighscoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDailyHighscoreTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public GetDailyHighscoreTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public HighscoreTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((HighscoreTable)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetReportHighscoreTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public GetReportHighscoreTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ReportHighscoreTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ReportHighscoreTable)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddGetReportHighscoreTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public AddGetReportHighscoreTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ReportHighscoreTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ReportHighscoreTable)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserSignUpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public UserSignUpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NetworkResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NetworkResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public UserLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NetworkResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NetworkResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SendReminderEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public SendReminderEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NetworkResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NetworkResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddFeedbackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public AddFeedbackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NetworkResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NetworkResult)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IShockDataServiceChannel : ServiceReference.IShockDataService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShockDataServiceClient : SilverlightHost.ClientBase<ServiceReference.IShockDataService>, ServiceReference.IShockDataService {
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginCheckForHighscoreDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndCheckForHighscoreDelegate;
        
        private System.Threading.SendOrPostCallback onCheckForHighscoreCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginGetDailyHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndGetDailyHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetDailyHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginGetReportHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndGetReportHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginAddGetReportHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndAddGetReportHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onAddGetReportHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginUserSignUpDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndUserSignUpDelegate;
        
        private System.Threading.SendOrPostCallback onUserSignUpCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginUserLoginDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndUserLoginDelegate;
        
        private System.Threading.SendOrPostCallback onUserLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginSendReminderEmailDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndSendReminderEmailDelegate;
        
        private System.Threading.SendOrPostCallback onSendReminderEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginAddFeedbackDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndAddFeedbackDelegate;
        
        private System.Threading.SendOrPostCallback onAddFeedbackCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ShockDataServiceClient() {
        }
        
        public ShockDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShockDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShockDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShockDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<CheckForHighscoreCompletedEventArgs> CheckForHighscoreCompleted;
        
        public event System.EventHandler<GetDailyHighscoreTableCompletedEventArgs> GetDailyHighscoreTableCompleted;
        
        public event System.EventHandler<GetReportHighscoreTableCompletedEventArgs> GetReportHighscoreTableCompleted;
        
        public event System.EventHandler<AddGetReportHighscoreTableCompletedEventArgs> AddGetReportHighscoreTableCompleted;
        
        public event System.EventHandler<UserSignUpCompletedEventArgs> UserSignUpCompleted;
        
        public event System.EventHandler<UserLoginCompletedEventArgs> UserLoginCompleted;
        
        public event System.EventHandler<SendReminderEmailCompletedEventArgs> SendReminderEmailCompleted;
        
        public event System.EventHandler<AddFeedbackCompletedEventArgs> AddFeedbackCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginCheckForHighscore(int score, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckForHighscore(score, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ServiceReference.IShockDataService.EndCheckForHighscore(System.IAsyncResult result) {
            return base.Channel.EndCheckForHighscore(result);
        }
        
        private System.IAsyncResult OnBeginCheckForHighscore(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int score = ((int)(inValues[0]));
            return ((ServiceReference.IShockDataService)(this)).BeginCheckForHighscore(score, callback, asyncState);
        }
        
        private object[] OnEndCheckForHighscore(System.IAsyncResult result) {
            bool retVal = ((ServiceReference.IShockDataService)(this)).EndCheckForHighscore(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckForHighscoreCompleted(object state) {
            if ((this.CheckForHighscoreCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckForHighscoreCompleted(this, new CheckForHighscoreCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckForHighscoreAsync(int score) {
            this.CheckForHighscoreAsync(score, null);
        }
        
        public void CheckForHighscoreAsync(int score, object userState) {
            if ((this.onBeginCheckForHighscoreDelegate == null)) {
                this.onBeginCheckForHighscoreDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginCheckForHighscore);
            }
            if ((this.onEndCheckForHighscoreDelegate == null)) {
                this.onEndCheckForHighscoreDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndCheckForHighscore);
            }
            if ((this.onCheckForHighscoreCompletedDelegate == null)) {
                this.onCheckForHighscoreCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckForHighscoreCompleted);
            }
            base.InvokeAsync(this.onBeginCheckForHighscoreDelegate, new object[] {
                        score}, this.onEndCheckForHighscoreDelegate, this.onCheckForHighscoreCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginGetDailyHighscoreTable(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDailyHighscoreTable(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.HighscoreTable ServiceReference.IShockDataService.EndGetDailyHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndGetDailyHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginGetDailyHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ServiceReference.IShockDataService)(this)).BeginGetDailyHighscoreTable(callback, asyncState);
        }
        
        private object[] OnEndGetDailyHighscoreTable(System.IAsyncResult result) {
            ServiceReference.HighscoreTable retVal = ((ServiceReference.IShockDataService)(this)).EndGetDailyHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDailyHighscoreTableCompleted(object state) {
            if ((this.GetDailyHighscoreTableCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDailyHighscoreTableCompleted(this, new GetDailyHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDailyHighscoreTableAsync() {
            this.GetDailyHighscoreTableAsync(null);
        }
        
        public void GetDailyHighscoreTableAsync(object userState) {
            if ((this.onBeginGetDailyHighscoreTableDelegate == null)) {
                this.onBeginGetDailyHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginGetDailyHighscoreTable);
            }
            if ((this.onEndGetDailyHighscoreTableDelegate == null)) {
                this.onEndGetDailyHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndGetDailyHighscoreTable);
            }
            if ((this.onGetDailyHighscoreTableCompletedDelegate == null)) {
                this.onGetDailyHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDailyHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetDailyHighscoreTableDelegate, null, this.onEndGetDailyHighscoreTableDelegate, this.onGetDailyHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportHighscoreTable(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.ReportHighscoreTable ServiceReference.IShockDataService.EndGetReportHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndGetReportHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginGetReportHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ServiceReference.IShockDataService)(this)).BeginGetReportHighscoreTable(callback, asyncState);
        }
        
        private object[] OnEndGetReportHighscoreTable(System.IAsyncResult result) {
            ServiceReference.ReportHighscoreTable retVal = ((ServiceReference.IShockDataService)(this)).EndGetReportHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportHighscoreTableCompleted(object state) {
            if ((this.GetReportHighscoreTableCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportHighscoreTableCompleted(this, new GetReportHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportHighscoreTableAsync() {
            this.GetReportHighscoreTableAsync(null);
        }
        
        public void GetReportHighscoreTableAsync(object userState) {
            if ((this.onBeginGetReportHighscoreTableDelegate == null)) {
                this.onBeginGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginGetReportHighscoreTable);
            }
            if ((this.onEndGetReportHighscoreTableDelegate == null)) {
                this.onEndGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndGetReportHighscoreTable);
            }
            if ((this.onGetReportHighscoreTableCompletedDelegate == null)) {
                this.onGetReportHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportHighscoreTableDelegate, null, this.onEndGetReportHighscoreTableDelegate, this.onGetReportHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddGetReportHighscoreTable(name, score, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.ReportHighscoreTable ServiceReference.IShockDataService.EndAddGetReportHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndAddGetReportHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginAddGetReportHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            int score = ((int)(inValues[1]));
            return ((ServiceReference.IShockDataService)(this)).BeginAddGetReportHighscoreTable(name, score, callback, asyncState);
        }
        
        private object[] OnEndAddGetReportHighscoreTable(System.IAsyncResult result) {
            ServiceReference.ReportHighscoreTable retVal = ((ServiceReference.IShockDataService)(this)).EndAddGetReportHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddGetReportHighscoreTableCompleted(object state) {
            if ((this.AddGetReportHighscoreTableCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddGetReportHighscoreTableCompleted(this, new AddGetReportHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddGetReportHighscoreTableAsync(string name, int score) {
            this.AddGetReportHighscoreTableAsync(name, score, null);
        }
        
        public void AddGetReportHighscoreTableAsync(string name, int score, object userState) {
            if ((this.onBeginAddGetReportHighscoreTableDelegate == null)) {
                this.onBeginAddGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginAddGetReportHighscoreTable);
            }
            if ((this.onEndAddGetReportHighscoreTableDelegate == null)) {
                this.onEndAddGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndAddGetReportHighscoreTable);
            }
            if ((this.onAddGetReportHighscoreTableCompletedDelegate == null)) {
                this.onAddGetReportHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddGetReportHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginAddGetReportHighscoreTableDelegate, new object[] {
                        name,
                        score}, this.onEndAddGetReportHighscoreTableDelegate, this.onAddGetReportHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginUserSignUp(string email, string password, string alias, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserSignUp(email, password, alias, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.NetworkResult ServiceReference.IShockDataService.EndUserSignUp(System.IAsyncResult result) {
            return base.Channel.EndUserSignUp(result);
        }
        
        private System.IAsyncResult OnBeginUserSignUp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string alias = ((string)(inValues[2]));
            return ((ServiceReference.IShockDataService)(this)).BeginUserSignUp(email, password, alias, callback, asyncState);
        }
        
        private object[] OnEndUserSignUp(System.IAsyncResult result) {
            ServiceReference.NetworkResult retVal = ((ServiceReference.IShockDataService)(this)).EndUserSignUp(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserSignUpCompleted(object state) {
            if ((this.UserSignUpCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UserSignUpCompleted(this, new UserSignUpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserSignUpAsync(string email, string password, string alias) {
            this.UserSignUpAsync(email, password, alias, null);
        }
        
        public void UserSignUpAsync(string email, string password, string alias, object userState) {
            if ((this.onBeginUserSignUpDelegate == null)) {
                this.onBeginUserSignUpDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginUserSignUp);
            }
            if ((this.onEndUserSignUpDelegate == null)) {
                this.onEndUserSignUpDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndUserSignUp);
            }
            if ((this.onUserSignUpCompletedDelegate == null)) {
                this.onUserSignUpCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserSignUpCompleted);
            }
            base.InvokeAsync(this.onBeginUserSignUpDelegate, new object[] {
                        email,
                        password,
                        alias}, this.onEndUserSignUpDelegate, this.onUserSignUpCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserLogin(email, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.NetworkResult ServiceReference.IShockDataService.EndUserLogin(System.IAsyncResult result) {
            return base.Channel.EndUserLogin(result);
        }
        
        private System.IAsyncResult OnBeginUserLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((ServiceReference.IShockDataService)(this)).BeginUserLogin(email, password, callback, asyncState);
        }
        
        private object[] OnEndUserLogin(System.IAsyncResult result) {
            ServiceReference.NetworkResult retVal = ((ServiceReference.IShockDataService)(this)).EndUserLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserLoginCompleted(object state) {
            if ((this.UserLoginCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserLoginAsync(string email, string password) {
            this.UserLoginAsync(email, password, null);
        }
        
        public void UserLoginAsync(string email, string password, object userState) {
            if ((this.onBeginUserLoginDelegate == null)) {
                this.onBeginUserLoginDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginUserLogin);
            }
            if ((this.onEndUserLoginDelegate == null)) {
                this.onEndUserLoginDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndUserLogin);
            }
            if ((this.onUserLoginCompletedDelegate == null)) {
                this.onUserLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserLoginCompleted);
            }
            base.InvokeAsync(this.onBeginUserLoginDelegate, new object[] {
                        email,
                        password}, this.onEndUserLoginDelegate, this.onUserLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendReminderEmail(email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.NetworkResult ServiceReference.IShockDataService.EndSendReminderEmail(System.IAsyncResult result) {
            return base.Channel.EndSendReminderEmail(result);
        }
        
        private System.IAsyncResult OnBeginSendReminderEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((ServiceReference.IShockDataService)(this)).BeginSendReminderEmail(email, callback, asyncState);
        }
        
        private object[] OnEndSendReminderEmail(System.IAsyncResult result) {
            ServiceReference.NetworkResult retVal = ((ServiceReference.IShockDataService)(this)).EndSendReminderEmail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendReminderEmailCompleted(object state) {
            if ((this.SendReminderEmailCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SendReminderEmailCompleted(this, new SendReminderEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendReminderEmailAsync(string email) {
            this.SendReminderEmailAsync(email, null);
        }
        
        public void SendReminderEmailAsync(string email, object userState) {
            if ((this.onBeginSendReminderEmailDelegate == null)) {
                this.onBeginSendReminderEmailDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginSendReminderEmail);
            }
            if ((this.onEndSendReminderEmailDelegate == null)) {
                this.onEndSendReminderEmailDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndSendReminderEmail);
            }
            if ((this.onSendReminderEmailCompletedDelegate == null)) {
                this.onSendReminderEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendReminderEmailCompleted);
            }
            base.InvokeAsync(this.onBeginSendReminderEmailDelegate, new object[] {
                        email}, this.onEndSendReminderEmailDelegate, this.onSendReminderEmailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReference.IShockDataService.BeginAddFeedback(string feature, string name, string feedback, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddFeedback(feature, name, feedback, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference.NetworkResult ServiceReference.IShockDataService.EndAddFeedback(System.IAsyncResult result) {
            return base.Channel.EndAddFeedback(result);
        }
        
        private System.IAsyncResult OnBeginAddFeedback(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string feature = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            string feedback = ((string)(inValues[2]));
            return ((ServiceReference.IShockDataService)(this)).BeginAddFeedback(feature, name, feedback, callback, asyncState);
        }
        
        private object[] OnEndAddFeedback(System.IAsyncResult result) {
            ServiceReference.NetworkResult retVal = ((ServiceReference.IShockDataService)(this)).EndAddFeedback(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddFeedbackCompleted(object state) {
            if ((this.AddFeedbackCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddFeedbackCompleted(this, new AddFeedbackCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddFeedbackAsync(string feature, string name, string feedback) {
            this.AddFeedbackAsync(feature, name, feedback, null);
        }
        
        public void AddFeedbackAsync(string feature, string name, string feedback, object userState) {
            if ((this.onBeginAddFeedbackDelegate == null)) {
                this.onBeginAddFeedbackDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginAddFeedback);
            }
            if ((this.onEndAddFeedbackDelegate == null)) {
                this.onEndAddFeedbackDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndAddFeedback);
            }
            if ((this.onAddFeedbackCompletedDelegate == null)) {
                this.onAddFeedbackCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddFeedbackCompleted);
            }
            base.InvokeAsync(this.onBeginAddFeedbackDelegate, new object[] {
                        feature,
                        name,
                        feedback}, this.onEndAddFeedbackDelegate, this.onAddFeedbackCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ServiceReference.IShockDataService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ServiceReference.IShockDataService CreateChannel() {
            return new ShockDataServiceClientChannel(this);
        }
        
        private class ShockDataServiceClientChannel : ChannelBase<ServiceReference.IShockDataService>, ServiceReference.IShockDataService {
            
            public ShockDataServiceClientChannel(System.ServiceModel.ClientBase<ServiceReference.IShockDataService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCheckForHighscore(int score, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = score;
                System.IAsyncResult _result = base.BeginInvoke("CheckForHighscore", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCheckForHighscore(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CheckForHighscore", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDailyHighscoreTable(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetDailyHighscoreTable", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.HighscoreTable EndGetDailyHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.HighscoreTable _result = ((ServiceReference.HighscoreTable)(base.EndInvoke("GetDailyHighscoreTable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetReportHighscoreTable", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.ReportHighscoreTable EndGetReportHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.ReportHighscoreTable _result = ((ServiceReference.ReportHighscoreTable)(base.EndInvoke("GetReportHighscoreTable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = name;
                _args[1] = score;
                System.IAsyncResult _result = base.BeginInvoke("AddGetReportHighscoreTable", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.ReportHighscoreTable EndAddGetReportHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.ReportHighscoreTable _result = ((ServiceReference.ReportHighscoreTable)(base.EndInvoke("AddGetReportHighscoreTable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserSignUp(string email, string password, string alias, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = email;
                _args[1] = password;
                _args[2] = alias;
                System.IAsyncResult _result = base.BeginInvoke("UserSignUp", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.NetworkResult EndUserSignUp(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.NetworkResult _result = ((ServiceReference.NetworkResult)(base.EndInvoke("UserSignUp", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = email;
                _args[1] = password;
                System.IAsyncResult _result = base.BeginInvoke("UserLogin", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.NetworkResult EndUserLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.NetworkResult _result = ((ServiceReference.NetworkResult)(base.EndInvoke("UserLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = email;
                System.IAsyncResult _result = base.BeginInvoke("SendReminderEmail", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.NetworkResult EndSendReminderEmail(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.NetworkResult _result = ((ServiceReference.NetworkResult)(base.EndInvoke("SendReminderEmail", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddFeedback(string feature, string name, string feedback, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = feature;
                _args[1] = name;
                _args[2] = feedback;
                System.IAsyncResult _result = base.BeginInvoke("AddFeedback", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceReference.NetworkResult EndAddFeedback(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceReference.NetworkResult _result = ((ServiceReference.NetworkResult)(base.EndInvoke("AddFeedback", _args, result)));
                return _result;
            }
        }
    }
}
