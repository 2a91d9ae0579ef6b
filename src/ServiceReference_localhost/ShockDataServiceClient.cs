namespace Shock.ServiceReference_localhost {
    using System.ComponentModel;
    using Shock.ServiceReference;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShockDataServiceClient : System.ServiceModel.ClientBase<IShockDataService>, IShockDataService {
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginCheckForHighscoreDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndCheckForHighscoreDelegate;
        
        private System.Threading.SendOrPostCallback onCheckForHighscoreCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginGetDailyHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndGetDailyHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetDailyHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginGetReportHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndGetReportHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginAddGetReportHighscoreTableDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndAddGetReportHighscoreTableDelegate;
        
        private System.Threading.SendOrPostCallback onAddGetReportHighscoreTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginUserSignUpDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndUserSignUpDelegate;
        
        private System.Threading.SendOrPostCallback onUserSignUpCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginUserLoginDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndUserLoginDelegate;
        
        private System.Threading.SendOrPostCallback onUserLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginSendReminderEmailDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndSendReminderEmailDelegate;
        
        private System.Threading.SendOrPostCallback onSendReminderEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginAddFeedbackDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndAddFeedbackDelegate;
        
        private System.Threading.SendOrPostCallback onAddFeedbackCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate onEndCloseDelegate;
        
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

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    return httpCookieContainerManager.CookieContainer;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contain" +
                            "s an HttpCookieContainerBindingElement.");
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
        System.IAsyncResult IShockDataService.BeginCheckForHighscore(int score, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckForHighscore(score, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IShockDataService.EndCheckForHighscore(System.IAsyncResult result) {
            return base.Channel.EndCheckForHighscore(result);
        }
        
        private System.IAsyncResult OnBeginCheckForHighscore(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int score = ((int)(inValues[0]));
            return ((IShockDataService)(this)).BeginCheckForHighscore(score, callback, asyncState);
        }
        
        private object[] OnEndCheckForHighscore(System.IAsyncResult result) {
            bool retVal = ((IShockDataService)(this)).EndCheckForHighscore(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckForHighscoreCompleted(object state) {
            if ((this.CheckForHighscoreCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.CheckForHighscoreCompleted(this, new CheckForHighscoreCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckForHighscoreAsync(int score) {
            this.CheckForHighscoreAsync(score, null);
        }
        
        public void CheckForHighscoreAsync(int score, object userState) {
            if ((this.onBeginCheckForHighscoreDelegate == null)) {
                this.onBeginCheckForHighscoreDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginCheckForHighscore);
            }
            if ((this.onEndCheckForHighscoreDelegate == null)) {
                this.onEndCheckForHighscoreDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndCheckForHighscore);
            }
            if ((this.onCheckForHighscoreCompletedDelegate == null)) {
                this.onCheckForHighscoreCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckForHighscoreCompleted);
            }
            base.InvokeAsync(this.onBeginCheckForHighscoreDelegate, new object[] {
                        score}, this.onEndCheckForHighscoreDelegate, this.onCheckForHighscoreCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginGetDailyHighscoreTable(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDailyHighscoreTable(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HighscoreTable IShockDataService.EndGetDailyHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndGetDailyHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginGetDailyHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IShockDataService)(this)).BeginGetDailyHighscoreTable(callback, asyncState);
        }
        
        private object[] OnEndGetDailyHighscoreTable(System.IAsyncResult result) {
            HighscoreTable retVal = ((IShockDataService)(this)).EndGetDailyHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDailyHighscoreTableCompleted(object state) {
            if ((this.GetDailyHighscoreTableCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.GetDailyHighscoreTableCompleted(this, new GetDailyHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDailyHighscoreTableAsync() {
            this.GetDailyHighscoreTableAsync(null);
        }
        
        public void GetDailyHighscoreTableAsync(object userState) {
            if ((this.onBeginGetDailyHighscoreTableDelegate == null)) {
                this.onBeginGetDailyHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginGetDailyHighscoreTable);
            }
            if ((this.onEndGetDailyHighscoreTableDelegate == null)) {
                this.onEndGetDailyHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndGetDailyHighscoreTable);
            }
            if ((this.onGetDailyHighscoreTableCompletedDelegate == null)) {
                this.onGetDailyHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDailyHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetDailyHighscoreTableDelegate, null, this.onEndGetDailyHighscoreTableDelegate, this.onGetDailyHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportHighscoreTable(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportHighscoreTable IShockDataService.EndGetReportHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndGetReportHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginGetReportHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IShockDataService)(this)).BeginGetReportHighscoreTable(callback, asyncState);
        }
        
        private object[] OnEndGetReportHighscoreTable(System.IAsyncResult result) {
            ReportHighscoreTable retVal = ((IShockDataService)(this)).EndGetReportHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportHighscoreTableCompleted(object state) {
            if ((this.GetReportHighscoreTableCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportHighscoreTableCompleted(this, new GetReportHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportHighscoreTableAsync() {
            this.GetReportHighscoreTableAsync(null);
        }
        
        public void GetReportHighscoreTableAsync(object userState) {
            if ((this.onBeginGetReportHighscoreTableDelegate == null)) {
                this.onBeginGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginGetReportHighscoreTable);
            }
            if ((this.onEndGetReportHighscoreTableDelegate == null)) {
                this.onEndGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndGetReportHighscoreTable);
            }
            if ((this.onGetReportHighscoreTableCompletedDelegate == null)) {
                this.onGetReportHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportHighscoreTableDelegate, null, this.onEndGetReportHighscoreTableDelegate, this.onGetReportHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddGetReportHighscoreTable(name, score, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportHighscoreTable IShockDataService.EndAddGetReportHighscoreTable(System.IAsyncResult result) {
            return base.Channel.EndAddGetReportHighscoreTable(result);
        }
        
        private System.IAsyncResult OnBeginAddGetReportHighscoreTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            int score = ((int)(inValues[1]));
            return ((IShockDataService)(this)).BeginAddGetReportHighscoreTable(name, score, callback, asyncState);
        }
        
        private object[] OnEndAddGetReportHighscoreTable(System.IAsyncResult result) {
            ReportHighscoreTable retVal = ((IShockDataService)(this)).EndAddGetReportHighscoreTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddGetReportHighscoreTableCompleted(object state) {
            if ((this.AddGetReportHighscoreTableCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.AddGetReportHighscoreTableCompleted(this, new AddGetReportHighscoreTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddGetReportHighscoreTableAsync(string name, int score) {
            this.AddGetReportHighscoreTableAsync(name, score, null);
        }
        
        public void AddGetReportHighscoreTableAsync(string name, int score, object userState) {
            if ((this.onBeginAddGetReportHighscoreTableDelegate == null)) {
                this.onBeginAddGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginAddGetReportHighscoreTable);
            }
            if ((this.onEndAddGetReportHighscoreTableDelegate == null)) {
                this.onEndAddGetReportHighscoreTableDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndAddGetReportHighscoreTable);
            }
            if ((this.onAddGetReportHighscoreTableCompletedDelegate == null)) {
                this.onAddGetReportHighscoreTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddGetReportHighscoreTableCompleted);
            }
            base.InvokeAsync(this.onBeginAddGetReportHighscoreTableDelegate, new object[] {
                        name,
                        score}, this.onEndAddGetReportHighscoreTableDelegate, this.onAddGetReportHighscoreTableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginUserSignUp(string email, string password, string alias, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserSignUp(email, password, alias, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NetworkResult IShockDataService.EndUserSignUp(System.IAsyncResult result) {
            return base.Channel.EndUserSignUp(result);
        }
        
        private System.IAsyncResult OnBeginUserSignUp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string alias = ((string)(inValues[2]));
            return ((IShockDataService)(this)).BeginUserSignUp(email, password, alias, callback, asyncState);
        }
        
        private object[] OnEndUserSignUp(System.IAsyncResult result) {
            NetworkResult retVal = ((IShockDataService)(this)).EndUserSignUp(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserSignUpCompleted(object state) {
            if ((this.UserSignUpCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.UserSignUpCompleted(this, new UserSignUpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserSignUpAsync(string email, string password, string alias) {
            this.UserSignUpAsync(email, password, alias, null);
        }
        
        public void UserSignUpAsync(string email, string password, string alias, object userState) {
            if ((this.onBeginUserSignUpDelegate == null)) {
                this.onBeginUserSignUpDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginUserSignUp);
            }
            if ((this.onEndUserSignUpDelegate == null)) {
                this.onEndUserSignUpDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndUserSignUp);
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
        System.IAsyncResult IShockDataService.BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserLogin(email, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NetworkResult IShockDataService.EndUserLogin(System.IAsyncResult result) {
            return base.Channel.EndUserLogin(result);
        }
        
        private System.IAsyncResult OnBeginUserLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((IShockDataService)(this)).BeginUserLogin(email, password, callback, asyncState);
        }
        
        private object[] OnEndUserLogin(System.IAsyncResult result) {
            NetworkResult retVal = ((IShockDataService)(this)).EndUserLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserLoginCompleted(object state) {
            if ((this.UserLoginCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserLoginAsync(string email, string password) {
            this.UserLoginAsync(email, password, null);
        }
        
        public void UserLoginAsync(string email, string password, object userState) {
            if ((this.onBeginUserLoginDelegate == null)) {
                this.onBeginUserLoginDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginUserLogin);
            }
            if ((this.onEndUserLoginDelegate == null)) {
                this.onEndUserLoginDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndUserLogin);
            }
            if ((this.onUserLoginCompletedDelegate == null)) {
                this.onUserLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserLoginCompleted);
            }
            base.InvokeAsync(this.onBeginUserLoginDelegate, new object[] {
                        email,
                        password}, this.onEndUserLoginDelegate, this.onUserLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendReminderEmail(email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NetworkResult IShockDataService.EndSendReminderEmail(System.IAsyncResult result) {
            return base.Channel.EndSendReminderEmail(result);
        }
        
        private System.IAsyncResult OnBeginSendReminderEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((IShockDataService)(this)).BeginSendReminderEmail(email, callback, asyncState);
        }
        
        private object[] OnEndSendReminderEmail(System.IAsyncResult result) {
            NetworkResult retVal = ((IShockDataService)(this)).EndSendReminderEmail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendReminderEmailCompleted(object state) {
            if ((this.SendReminderEmailCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.SendReminderEmailCompleted(this, new SendReminderEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendReminderEmailAsync(string email) {
            this.SendReminderEmailAsync(email, null);
        }
        
        public void SendReminderEmailAsync(string email, object userState) {
            if ((this.onBeginSendReminderEmailDelegate == null)) {
                this.onBeginSendReminderEmailDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginSendReminderEmail);
            }
            if ((this.onEndSendReminderEmailDelegate == null)) {
                this.onEndSendReminderEmailDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndSendReminderEmail);
            }
            if ((this.onSendReminderEmailCompletedDelegate == null)) {
                this.onSendReminderEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendReminderEmailCompleted);
            }
            base.InvokeAsync(this.onBeginSendReminderEmailDelegate, new object[] {
                        email}, this.onEndSendReminderEmailDelegate, this.onSendReminderEmailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IShockDataService.BeginAddFeedback(string feature, string name, string feedback, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddFeedback(feature, name, feedback, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NetworkResult IShockDataService.EndAddFeedback(System.IAsyncResult result) {
            return base.Channel.EndAddFeedback(result);
        }
        
        private System.IAsyncResult OnBeginAddFeedback(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string feature = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            string feedback = ((string)(inValues[2]));
            return ((IShockDataService)(this)).BeginAddFeedback(feature, name, feedback, callback, asyncState);
        }
        
        private object[] OnEndAddFeedback(System.IAsyncResult result) {
            NetworkResult retVal = ((IShockDataService)(this)).EndAddFeedback(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddFeedbackCompleted(object state) {
            if ((this.AddFeedbackCompleted != null)) {
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.AddFeedbackCompleted(this, new AddFeedbackCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddFeedbackAsync(string feature, string name, string feedback) {
            this.AddFeedbackAsync(feature, name, feedback, null);
        }
        
        public void AddFeedbackAsync(string feature, string name, string feedback, object userState) {
            if ((this.onBeginAddFeedbackDelegate == null)) {
                this.onBeginAddFeedbackDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginAddFeedback);
            }
            if ((this.onEndAddFeedbackDelegate == null)) {
                this.onEndAddFeedbackDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndAddFeedback);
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
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndOpen);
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
                ShockDataServiceClient.InvokeAsyncCompletedEventArgs e = ((ShockDataServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IShockDataService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IShockDataService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IShockDataService CreateChannel() {
            return new ShockDataServiceClientChannel(this);
        }
        
        private class ShockDataServiceClientChannel : System.ServiceModel.ClientBase<IShockDataService>.ChannelBase<IShockDataService>, IShockDataService {
            public ShockDataServiceClientChannel(System.ServiceModel.ClientBase<IShockDataService> client) : 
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
            
            public HighscoreTable EndGetDailyHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                HighscoreTable _result = ((HighscoreTable)(base.EndInvoke("GetDailyHighscoreTable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetReportHighscoreTable", _args, callback, asyncState);
                return _result;
            }
            
            public ReportHighscoreTable EndGetReportHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReportHighscoreTable _result = ((ReportHighscoreTable)(base.EndInvoke("GetReportHighscoreTable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = name;
                _args[1] = score;
                System.IAsyncResult _result = base.BeginInvoke("AddGetReportHighscoreTable", _args, callback, asyncState);
                return _result;
            }
            
            public ReportHighscoreTable EndAddGetReportHighscoreTable(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReportHighscoreTable _result = ((ReportHighscoreTable)(base.EndInvoke("AddGetReportHighscoreTable", _args, result)));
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
            
            public NetworkResult EndUserSignUp(System.IAsyncResult result) {
                object[] _args = new object[0];
                NetworkResult _result = ((NetworkResult)(base.EndInvoke("UserSignUp", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = email;
                _args[1] = password;
                System.IAsyncResult _result = base.BeginInvoke("UserLogin", _args, callback, asyncState);
                return _result;
            }
            
            public NetworkResult EndUserLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                NetworkResult _result = ((NetworkResult)(base.EndInvoke("UserLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = email;
                System.IAsyncResult _result = base.BeginInvoke("SendReminderEmail", _args, callback, asyncState);
                return _result;
            }
            
            public NetworkResult EndSendReminderEmail(System.IAsyncResult result) {
                object[] _args = new object[0];
                NetworkResult _result = ((NetworkResult)(base.EndInvoke("SendReminderEmail", _args, result)));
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
            
            public NetworkResult EndAddFeedback(System.IAsyncResult result) {
                object[] _args = new object[0];
                NetworkResult _result = ((NetworkResult)(base.EndInvoke("AddFeedback", _args, result)));
                return _result;
            }
        }
    }
}
