namespace Shock.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    public partial class HighscoreTable : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string DayField;
        
        private string[] NamesField;
        
        private int[] ScoresField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Day {
            get {
                return this.DayField;
            }
            set {
                if ((object.ReferenceEquals(this.DayField, value) != true)) {
                    this.DayField = value;
                    this.RaisePropertyChanged("Day");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Names {
            get {
                return this.NamesField;
            }
            set {
                if ((object.ReferenceEquals(this.NamesField, value) != true)) {
                    this.NamesField = value;
                    this.RaisePropertyChanged("Names");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] Scores {
            get {
                return this.ScoresField;
            }
            set {
                if ((object.ReferenceEquals(this.ScoresField, value) != true)) {
                    this.ScoresField = value;
                    this.RaisePropertyChanged("Scores");
                }
            }
        }
    }
    
    /// <remarks/>
    public partial class ReportHighscoreTable : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private double[] FallVelocitiesYField;
        
        private string[] NamesField;
        
        private int[] ScoresField;
        
        private string[] TimesOfDayField;
        
        private int TotalScoreDisplayedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double[] FallVelocitiesY {
            get {
                return this.FallVelocitiesYField;
            }
            set {
                if ((object.ReferenceEquals(this.FallVelocitiesYField, value) != true)) {
                    this.FallVelocitiesYField = value;
                    this.RaisePropertyChanged("FallVelocitiesY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Names {
            get {
                return this.NamesField;
            }
            set {
                if ((object.ReferenceEquals(this.NamesField, value) != true)) {
                    this.NamesField = value;
                    this.RaisePropertyChanged("Names");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] Scores {
            get {
                return this.ScoresField;
            }
            set {
                if ((object.ReferenceEquals(this.ScoresField, value) != true)) {
                    this.ScoresField = value;
                    this.RaisePropertyChanged("Scores");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] TimesOfDay {
            get {
                return this.TimesOfDayField;
            }
            set {
                if ((object.ReferenceEquals(this.TimesOfDayField, value) != true)) {
                    this.TimesOfDayField = value;
                    this.RaisePropertyChanged("TimesOfDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalScoreDisplayed {
            get {
                return this.TotalScoreDisplayedField;
            }
            set {
                if ((this.TotalScoreDisplayedField.Equals(value) != true)) {
                    this.TotalScoreDisplayedField = value;
                    this.RaisePropertyChanged("TotalScoreDisplayed");
                }
            }
        }
    }
    
    /// <remarks/>
    public partial class NetworkResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private string ReasonField;
        
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReasonField, value) != true)) {
                    this.ReasonField = value;
                    this.RaisePropertyChanged("Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
}

namespace Shock.ServiceReference_localhost {
    using Shock.ServiceReference;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference_localhost.IShockDataService")]
    public interface IShockDataService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/CheckForHighscore", ReplyAction="http://tempuri.org/IShockDataService/CheckForHighscoreResponse")]
        System.IAsyncResult BeginCheckForHighscore(int score, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckForHighscore(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/GetDailyHighscoreTable", ReplyAction="http://tempuri.org/IShockDataService/GetDailyHighscoreTableResponse")]
        System.IAsyncResult BeginGetDailyHighscoreTable(System.AsyncCallback callback, object asyncState);
        
        HighscoreTable EndGetDailyHighscoreTable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/GetReportHighscoreTable", ReplyAction="http://tempuri.org/IShockDataService/GetReportHighscoreTableResponse")]
        System.IAsyncResult BeginGetReportHighscoreTable(System.AsyncCallback callback, object asyncState);
        
        ReportHighscoreTable EndGetReportHighscoreTable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/AddGetReportHighscoreTable", ReplyAction="http://tempuri.org/IShockDataService/AddGetReportHighscoreTableResponse")]
        System.IAsyncResult BeginAddGetReportHighscoreTable(string name, int score, System.AsyncCallback callback, object asyncState);
        
        ReportHighscoreTable EndAddGetReportHighscoreTable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/UserSignUp", ReplyAction="http://tempuri.org/IShockDataService/UserSignUpResponse")]
        System.IAsyncResult BeginUserSignUp(string email, string password, string alias, System.AsyncCallback callback, object asyncState);
        
        NetworkResult EndUserSignUp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/UserLogin", ReplyAction="http://tempuri.org/IShockDataService/UserLoginResponse")]
        System.IAsyncResult BeginUserLogin(string email, string password, System.AsyncCallback callback, object asyncState);
        
        NetworkResult EndUserLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/SendReminderEmail", ReplyAction="http://tempuri.org/IShockDataService/SendReminderEmailResponse")]
        System.IAsyncResult BeginSendReminderEmail(string email, System.AsyncCallback callback, object asyncState);
        
        NetworkResult EndSendReminderEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IShockDataService/AddFeedback", ReplyAction="http://tempuri.org/IShockDataService/AddFeedbackResponse")]
        System.IAsyncResult BeginAddFeedback(string feature, string name, string feedback, System.AsyncCallback callback, object asyncState);
        
        NetworkResult EndAddFeedback(System.IAsyncResult result);
    }
}
