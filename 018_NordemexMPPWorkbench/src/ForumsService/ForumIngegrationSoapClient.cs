namespace Nordemex.MPP.Workbench.ForumsService {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ForumIngegrationSoapClient : System.ServiceModel.ClientBase<ForumIngegrationSoap>, ForumIngegrationSoap {
        
        private BeginOperationDelegate onBeginLoginDelegate;
        
        private EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchDelegate;
        
        private EndOperationDelegate onEndSearchDelegate;
        
        private System.Threading.SendOrPostCallback onSearchCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetForumsDelegate;
        
        private EndOperationDelegate onEndGetForumsDelegate;
        
        private System.Threading.SendOrPostCallback onGetForumsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetForumTopicsDelegate;
        
        private EndOperationDelegate onEndGetForumTopicsDelegate;
        
        private System.Threading.SendOrPostCallback onGetForumTopicsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetTopicRepliesDelegate;
        
        private EndOperationDelegate onEndGetTopicRepliesDelegate;
        
        private System.Threading.SendOrPostCallback onGetTopicRepliesCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateTopicDelegate;
        
        private EndOperationDelegate onEndCreateTopicDelegate;
        
        private System.Threading.SendOrPostCallback onCreateTopicCompletedDelegate;
        
        private BeginOperationDelegate onBeginEditTopicDelegate;
        
        private EndOperationDelegate onEndEditTopicDelegate;
        
        private System.Threading.SendOrPostCallback onEditTopicCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteTopicDelegate;
        
        private EndOperationDelegate onEndDeleteTopicDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTopicCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateReplyDelegate;
        
        private EndOperationDelegate onEndCreateReplyDelegate;
        
        private System.Threading.SendOrPostCallback onCreateReplyCompletedDelegate;
        
        private BeginOperationDelegate onBeginEditReplyDelegate;
        
        private EndOperationDelegate onEndEditReplyDelegate;
        
        private System.Threading.SendOrPostCallback onEditReplyCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteReplyDelegate;
        
        private EndOperationDelegate onEndDeleteReplyDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteReplyCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateSubscriptionDelegate;
        
        private EndOperationDelegate onEndUpdateSubscriptionDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateSubscriptionCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemindUserIdDelegate;
        
        private EndOperationDelegate onEndRemindUserIdDelegate;
        
        private System.Threading.SendOrPostCallback onRemindUserIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemindPasswordDelegate;
        
        private EndOperationDelegate onEndRemindPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onRemindPasswordCompletedDelegate;
        
        public ForumIngegrationSoapClient() {
        }
        
        public ForumIngegrationSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ForumIngegrationSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ForumIngegrationSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ForumIngegrationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
        
        public event System.EventHandler<SearchCompletedEventArgs> SearchCompleted;
        
        public event System.EventHandler<GetForumsCompletedEventArgs> GetForumsCompleted;
        
        public event System.EventHandler<GetForumTopicsCompletedEventArgs> GetForumTopicsCompleted;
        
        public event System.EventHandler<GetTopicRepliesCompletedEventArgs> GetTopicRepliesCompleted;
        
        public event System.EventHandler<CreateTopicCompletedEventArgs> CreateTopicCompleted;
        
        public event System.EventHandler<EditTopicCompletedEventArgs> EditTopicCompleted;
        
        public event System.EventHandler<DeleteTopicCompletedEventArgs> DeleteTopicCompleted;
        
        public event System.EventHandler<CreateReplyCompletedEventArgs> CreateReplyCompleted;
        
        public event System.EventHandler<EditReplyCompletedEventArgs> EditReplyCompleted;
        
        public event System.EventHandler<DeleteReplyCompletedEventArgs> DeleteReplyCompleted;
        
        public event System.EventHandler<UpdateSubscriptionCompletedEventArgs> UpdateSubscriptionCompleted;
        
        public event System.EventHandler<RemindUserIdCompletedEventArgs> RemindUserIdCompleted;
        
        public event System.EventHandler<RemindPasswordCompletedEventArgs> RemindPasswordCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse ForumIngegrationSoap.Login(LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public bool Login(string login1, string password, int application, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            LoginRequest inValue = new LoginRequest();
            inValue.Body = new LoginRequestBody();
            inValue.Body.login = login1;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            LoginResponse retVal = ((ForumIngegrationSoap)(this)).Login(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.LoginResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginLogin(LoginRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogin(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogin(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            LoginRequest inValue = new LoginRequest();
            inValue.Body = new LoginRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginLogin(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse ForumIngegrationSoap.EndLogin(System.IAsyncResult result) {
            return base.Channel.EndLogin(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndLogin(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            LoginResponse retVal = ((ForumIngegrationSoap)(this)).EndLogin(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.LoginResult;
        }
        
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login1 = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[3]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[4]));
            return this.BeginLogin(login1, password, application, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool LoginResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            LoginResult = this.EndLogin(result, out names, out values, out errorMessage);
            return new object[] {
                    names,
                    values,
                    errorMessage,
                    LoginResult};
        }
        
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginAsync(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues) {
            this.LoginAsync(login, password, application, inNames, inValues, null);
        }
        
        public void LoginAsync(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        login,
                        password,
                        application,
                        inNames,
                        inValues}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResponse ForumIngegrationSoap.Search(SearchRequest request) {
            return base.Channel.Search(request);
        }
        
        public bool Search(string login, string password, int application, string keywords, int options, int where, int start, int count, bool includeBody, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] results, out int matchCount, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            SearchRequest inValue = new SearchRequest();
            inValue.Body = new SearchRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.keywords = keywords;
            inValue.Body.options = options;
            inValue.Body.where = where;
            inValue.Body.start = start;
            inValue.Body.count = count;
            inValue.Body.includeBody = includeBody;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            SearchResponse retVal = ((ForumIngegrationSoap)(this)).Search(inValue);
            format = retVal.Body.format;
            results = retVal.Body.results;
            matchCount = retVal.Body.matchCount;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.SearchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginSearch(SearchRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearch(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearch(string login, string password, int application, string keywords, int options, int @where, int start, int count, bool includeBody, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            SearchRequest inValue = new SearchRequest();
            inValue.Body = new SearchRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.keywords = keywords;
            inValue.Body.options = options;
            inValue.Body.where = @where;
            inValue.Body.start = start;
            inValue.Body.count = count;
            inValue.Body.includeBody = includeBody;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginSearch(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResponse ForumIngegrationSoap.EndSearch(System.IAsyncResult result) {
            return base.Channel.EndSearch(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSearch(System.IAsyncResult result, out int format, out byte[] results, out int matchCount, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            SearchResponse retVal = ((ForumIngegrationSoap)(this)).EndSearch(result);
            format = retVal.Body.format;
            results = retVal.Body.results;
            matchCount = retVal.Body.matchCount;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.SearchResult;
        }
        
        private System.IAsyncResult OnBeginSearch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            string keywords = ((string)(inValues[3]));
            int options = ((int)(inValues[4]));
            int @where = ((int)(inValues[5]));
            int start = ((int)(inValues[6]));
            int count = ((int)(inValues[7]));
            bool includeBody = ((bool)(inValues[8]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[9]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[10]));
            return this.BeginSearch(login, password, application, keywords, options, @where, start, count, includeBody, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndSearch(System.IAsyncResult result) {
            int format;
            byte[] results;
            int matchCount;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool SearchResult;
            format = this.GetDefaultValueForInitialization<int>();
            results = this.GetDefaultValueForInitialization<byte[]>();
            matchCount = this.GetDefaultValueForInitialization<int>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            SearchResult = this.EndSearch(result, out format, out results, out matchCount, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    results,
                    matchCount,
                    names,
                    values,
                    errorMessage,
                    SearchResult};
        }
        
        private void OnSearchCompleted(object state) {
            if ((this.SearchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchCompleted(this, new SearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchAsync(string login, string password, int application, string keywords, int options, int @where, int start, int count, bool includeBody, ArrayOfString inNames, ArrayOfString inValues) {
            this.SearchAsync(login, password, application, keywords, options, @where, start, count, includeBody, inNames, inValues, null);
        }
        
        public void SearchAsync(string login, string password, int application, string keywords, int options, int @where, int start, int count, bool includeBody, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginSearchDelegate == null)) {
                this.onBeginSearchDelegate = new BeginOperationDelegate(this.OnBeginSearch);
            }
            if ((this.onEndSearchDelegate == null)) {
                this.onEndSearchDelegate = new EndOperationDelegate(this.OnEndSearch);
            }
            if ((this.onSearchCompletedDelegate == null)) {
                this.onSearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchCompleted);
            }
            base.InvokeAsync(this.onBeginSearchDelegate, new object[] {
                        login,
                        password,
                        application,
                        keywords,
                        options,
                        @where,
                        start,
                        count,
                        includeBody,
                        inNames,
                        inValues}, this.onEndSearchDelegate, this.onSearchCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetForumsResponse ForumIngegrationSoap.GetForums(GetForumsRequest request) {
            return base.Channel.GetForums(request);
        }
        
        public bool GetForums(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetForumsRequest inValue = new GetForumsRequest();
            inValue.Body = new GetForumsRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            GetForumsResponse retVal = ((ForumIngegrationSoap)(this)).GetForums(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetForumsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginGetForums(GetForumsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetForums(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetForums(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            GetForumsRequest inValue = new GetForumsRequest();
            inValue.Body = new GetForumsRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginGetForums(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetForumsResponse ForumIngegrationSoap.EndGetForums(System.IAsyncResult result) {
            return base.Channel.EndGetForums(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetForums(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetForumsResponse retVal = ((ForumIngegrationSoap)(this)).EndGetForums(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetForumsResult;
        }
        
        private System.IAsyncResult OnBeginGetForums(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[3]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[4]));
            return this.BeginGetForums(login, password, application, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndGetForums(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool GetForumsResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            GetForumsResult = this.EndGetForums(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    GetForumsResult};
        }
        
        private void OnGetForumsCompleted(object state) {
            if ((this.GetForumsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetForumsCompleted(this, new GetForumsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetForumsAsync(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues) {
            this.GetForumsAsync(login, password, application, inNames, inValues, null);
        }
        
        public void GetForumsAsync(string login, string password, int application, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginGetForumsDelegate == null)) {
                this.onBeginGetForumsDelegate = new BeginOperationDelegate(this.OnBeginGetForums);
            }
            if ((this.onEndGetForumsDelegate == null)) {
                this.onEndGetForumsDelegate = new EndOperationDelegate(this.OnEndGetForums);
            }
            if ((this.onGetForumsCompletedDelegate == null)) {
                this.onGetForumsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetForumsCompleted);
            }
            base.InvokeAsync(this.onBeginGetForumsDelegate, new object[] {
                        login,
                        password,
                        application,
                        inNames,
                        inValues}, this.onEndGetForumsDelegate, this.onGetForumsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetForumTopicsResponse ForumIngegrationSoap.GetForumTopics(GetForumTopicsRequest request) {
            return base.Channel.GetForumTopics(request);
        }
        
        public bool GetForumTopics(string login, string password, int application, int moduleId, int forumId, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetForumTopicsRequest inValue = new GetForumTopicsRequest();
            inValue.Body = new GetForumTopicsRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.moduleId = moduleId;
            inValue.Body.forumId = forumId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            GetForumTopicsResponse retVal = ((ForumIngegrationSoap)(this)).GetForumTopics(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetForumTopicsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginGetForumTopics(GetForumTopicsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetForumTopics(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetForumTopics(string login, string password, int application, int moduleId, int forumId, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            GetForumTopicsRequest inValue = new GetForumTopicsRequest();
            inValue.Body = new GetForumTopicsRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.moduleId = moduleId;
            inValue.Body.forumId = forumId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginGetForumTopics(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetForumTopicsResponse ForumIngegrationSoap.EndGetForumTopics(System.IAsyncResult result) {
            return base.Channel.EndGetForumTopics(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetForumTopics(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetForumTopicsResponse retVal = ((ForumIngegrationSoap)(this)).EndGetForumTopics(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetForumTopicsResult;
        }
        
        private System.IAsyncResult OnBeginGetForumTopics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int moduleId = ((int)(inValues[3]));
            int forumId = ((int)(inValues[4]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[5]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[6]));
            return this.BeginGetForumTopics(login, password, application, moduleId, forumId, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndGetForumTopics(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool GetForumTopicsResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            GetForumTopicsResult = this.EndGetForumTopics(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    GetForumTopicsResult};
        }
        
        private void OnGetForumTopicsCompleted(object state) {
            if ((this.GetForumTopicsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetForumTopicsCompleted(this, new GetForumTopicsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetForumTopicsAsync(string login, string password, int application, int moduleId, int forumId, ArrayOfString inNames, ArrayOfString inValues) {
            this.GetForumTopicsAsync(login, password, application, moduleId, forumId, inNames, inValues, null);
        }
        
        public void GetForumTopicsAsync(string login, string password, int application, int moduleId, int forumId, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginGetForumTopicsDelegate == null)) {
                this.onBeginGetForumTopicsDelegate = new BeginOperationDelegate(this.OnBeginGetForumTopics);
            }
            if ((this.onEndGetForumTopicsDelegate == null)) {
                this.onEndGetForumTopicsDelegate = new EndOperationDelegate(this.OnEndGetForumTopics);
            }
            if ((this.onGetForumTopicsCompletedDelegate == null)) {
                this.onGetForumTopicsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetForumTopicsCompleted);
            }
            base.InvokeAsync(this.onBeginGetForumTopicsDelegate, new object[] {
                        login,
                        password,
                        application,
                        moduleId,
                        forumId,
                        inNames,
                        inValues}, this.onEndGetForumTopicsDelegate, this.onGetForumTopicsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTopicRepliesResponse ForumIngegrationSoap.GetTopicReplies(GetTopicRepliesRequest request) {
            return base.Channel.GetTopicReplies(request);
        }
        
        public bool GetTopicReplies(string login, string password, int application, int topicId, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetTopicRepliesRequest inValue = new GetTopicRepliesRequest();
            inValue.Body = new GetTopicRepliesRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.topicId = topicId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            GetTopicRepliesResponse retVal = ((ForumIngegrationSoap)(this)).GetTopicReplies(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetTopicRepliesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginGetTopicReplies(GetTopicRepliesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTopicReplies(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTopicReplies(string login, string password, int application, int topicId, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            GetTopicRepliesRequest inValue = new GetTopicRepliesRequest();
            inValue.Body = new GetTopicRepliesRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.topicId = topicId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginGetTopicReplies(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTopicRepliesResponse ForumIngegrationSoap.EndGetTopicReplies(System.IAsyncResult result) {
            return base.Channel.EndGetTopicReplies(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetTopicReplies(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            GetTopicRepliesResponse retVal = ((ForumIngegrationSoap)(this)).EndGetTopicReplies(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.GetTopicRepliesResult;
        }
        
        private System.IAsyncResult OnBeginGetTopicReplies(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int topicId = ((int)(inValues[3]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[4]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[5]));
            return this.BeginGetTopicReplies(login, password, application, topicId, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndGetTopicReplies(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool GetTopicRepliesResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            GetTopicRepliesResult = this.EndGetTopicReplies(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    GetTopicRepliesResult};
        }
        
        private void OnGetTopicRepliesCompleted(object state) {
            if ((this.GetTopicRepliesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTopicRepliesCompleted(this, new GetTopicRepliesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTopicRepliesAsync(string login, string password, int application, int topicId, ArrayOfString inNames, ArrayOfString inValues) {
            this.GetTopicRepliesAsync(login, password, application, topicId, inNames, inValues, null);
        }
        
        public void GetTopicRepliesAsync(string login, string password, int application, int topicId, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginGetTopicRepliesDelegate == null)) {
                this.onBeginGetTopicRepliesDelegate = new BeginOperationDelegate(this.OnBeginGetTopicReplies);
            }
            if ((this.onEndGetTopicRepliesDelegate == null)) {
                this.onEndGetTopicRepliesDelegate = new EndOperationDelegate(this.OnEndGetTopicReplies);
            }
            if ((this.onGetTopicRepliesCompletedDelegate == null)) {
                this.onGetTopicRepliesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTopicRepliesCompleted);
            }
            base.InvokeAsync(this.onBeginGetTopicRepliesDelegate, new object[] {
                        login,
                        password,
                        application,
                        topicId,
                        inNames,
                        inValues}, this.onEndGetTopicRepliesDelegate, this.onGetTopicRepliesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateTopicResponse ForumIngegrationSoap.CreateTopic(CreateTopicRequest request) {
            return base.Channel.CreateTopic(request);
        }
        
        public bool CreateTopic(string login, string password, int application, int forumId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            CreateTopicRequest inValue = new CreateTopicRequest();
            inValue.Body = new CreateTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            CreateTopicResponse retVal = ((ForumIngegrationSoap)(this)).CreateTopic(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.CreateTopicResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginCreateTopic(CreateTopicRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateTopic(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateTopic(string login, string password, int application, int forumId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            CreateTopicRequest inValue = new CreateTopicRequest();
            inValue.Body = new CreateTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginCreateTopic(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateTopicResponse ForumIngegrationSoap.EndCreateTopic(System.IAsyncResult result) {
            return base.Channel.EndCreateTopic(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCreateTopic(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            CreateTopicResponse retVal = ((ForumIngegrationSoap)(this)).EndCreateTopic(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.CreateTopicResult;
        }
        
        private System.IAsyncResult OnBeginCreateTopic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            string subject = ((string)(inValues[4]));
            string body = ((string)(inValues[5]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[6]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[7]));
            return this.BeginCreateTopic(login, password, application, forumId, subject, body, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndCreateTopic(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool CreateTopicResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            CreateTopicResult = this.EndCreateTopic(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    CreateTopicResult};
        }
        
        private void OnCreateTopicCompleted(object state) {
            if ((this.CreateTopicCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateTopicCompleted(this, new CreateTopicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateTopicAsync(string login, string password, int application, int forumId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues) {
            this.CreateTopicAsync(login, password, application, forumId, subject, body, inNames, inValues, null);
        }
        
        public void CreateTopicAsync(string login, string password, int application, int forumId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginCreateTopicDelegate == null)) {
                this.onBeginCreateTopicDelegate = new BeginOperationDelegate(this.OnBeginCreateTopic);
            }
            if ((this.onEndCreateTopicDelegate == null)) {
                this.onEndCreateTopicDelegate = new EndOperationDelegate(this.OnEndCreateTopic);
            }
            if ((this.onCreateTopicCompletedDelegate == null)) {
                this.onCreateTopicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateTopicCompleted);
            }
            base.InvokeAsync(this.onBeginCreateTopicDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        subject,
                        body,
                        inNames,
                        inValues}, this.onEndCreateTopicDelegate, this.onCreateTopicCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditTopicResponse ForumIngegrationSoap.EditTopic(EditTopicRequest request) {
            return base.Channel.EditTopic(request);
        }
        
        public bool EditTopic(string login, string password, int application, int forumId, int topicId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            EditTopicRequest inValue = new EditTopicRequest();
            inValue.Body = new EditTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            EditTopicResponse retVal = ((ForumIngegrationSoap)(this)).EditTopic(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.EditTopicResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginEditTopic(EditTopicRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEditTopic(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEditTopic(string login, string password, int application, int forumId, int topicId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            EditTopicRequest inValue = new EditTopicRequest();
            inValue.Body = new EditTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginEditTopic(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditTopicResponse ForumIngegrationSoap.EndEditTopic(System.IAsyncResult result) {
            return base.Channel.EndEditTopic(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEditTopic(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            EditTopicResponse retVal = ((ForumIngegrationSoap)(this)).EndEditTopic(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.EditTopicResult;
        }
        
        private System.IAsyncResult OnBeginEditTopic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            int topicId = ((int)(inValues[4]));
            string subject = ((string)(inValues[5]));
            string body = ((string)(inValues[6]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[7]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[8]));
            return this.BeginEditTopic(login, password, application, forumId, topicId, subject, body, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndEditTopic(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool EditTopicResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            EditTopicResult = this.EndEditTopic(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    EditTopicResult};
        }
        
        private void OnEditTopicCompleted(object state) {
            if ((this.EditTopicCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EditTopicCompleted(this, new EditTopicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EditTopicAsync(string login, string password, int application, int forumId, int topicId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues) {
            this.EditTopicAsync(login, password, application, forumId, topicId, subject, body, inNames, inValues, null);
        }
        
        public void EditTopicAsync(string login, string password, int application, int forumId, int topicId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginEditTopicDelegate == null)) {
                this.onBeginEditTopicDelegate = new BeginOperationDelegate(this.OnBeginEditTopic);
            }
            if ((this.onEndEditTopicDelegate == null)) {
                this.onEndEditTopicDelegate = new EndOperationDelegate(this.OnEndEditTopic);
            }
            if ((this.onEditTopicCompletedDelegate == null)) {
                this.onEditTopicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEditTopicCompleted);
            }
            base.InvokeAsync(this.onBeginEditTopicDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        topicId,
                        subject,
                        body,
                        inNames,
                        inValues}, this.onEndEditTopicDelegate, this.onEditTopicCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteTopicResponse ForumIngegrationSoap.DeleteTopic(DeleteTopicRequest request) {
            return base.Channel.DeleteTopic(request);
        }
        
        public bool DeleteTopic(string login, string password, int application, int forumId, int topicId, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            DeleteTopicRequest inValue = new DeleteTopicRequest();
            inValue.Body = new DeleteTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            DeleteTopicResponse retVal = ((ForumIngegrationSoap)(this)).DeleteTopic(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.DeleteTopicResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginDeleteTopic(DeleteTopicRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTopic(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteTopic(string login, string password, int application, int forumId, int topicId, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            DeleteTopicRequest inValue = new DeleteTopicRequest();
            inValue.Body = new DeleteTopicRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginDeleteTopic(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteTopicResponse ForumIngegrationSoap.EndDeleteTopic(System.IAsyncResult result) {
            return base.Channel.EndDeleteTopic(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteTopic(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            DeleteTopicResponse retVal = ((ForumIngegrationSoap)(this)).EndDeleteTopic(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.DeleteTopicResult;
        }
        
        private System.IAsyncResult OnBeginDeleteTopic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            int topicId = ((int)(inValues[4]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[5]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[6]));
            return this.BeginDeleteTopic(login, password, application, forumId, topicId, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndDeleteTopic(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool DeleteTopicResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            DeleteTopicResult = this.EndDeleteTopic(result, out names, out values, out errorMessage);
            return new object[] {
                    names,
                    values,
                    errorMessage,
                    DeleteTopicResult};
        }
        
        private void OnDeleteTopicCompleted(object state) {
            if ((this.DeleteTopicCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTopicCompleted(this, new DeleteTopicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTopicAsync(string login, string password, int application, int forumId, int topicId, ArrayOfString inNames, ArrayOfString inValues) {
            this.DeleteTopicAsync(login, password, application, forumId, topicId, inNames, inValues, null);
        }
        
        public void DeleteTopicAsync(string login, string password, int application, int forumId, int topicId, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginDeleteTopicDelegate == null)) {
                this.onBeginDeleteTopicDelegate = new BeginOperationDelegate(this.OnBeginDeleteTopic);
            }
            if ((this.onEndDeleteTopicDelegate == null)) {
                this.onEndDeleteTopicDelegate = new EndOperationDelegate(this.OnEndDeleteTopic);
            }
            if ((this.onDeleteTopicCompletedDelegate == null)) {
                this.onDeleteTopicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTopicCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTopicDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        topicId,
                        inNames,
                        inValues}, this.onEndDeleteTopicDelegate, this.onDeleteTopicCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReplyResponse ForumIngegrationSoap.CreateReply(CreateReplyRequest request) {
            return base.Channel.CreateReply(request);
        }
        
        public bool CreateReply(string login, string password, int application, int topicId, int replyToId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            CreateReplyRequest inValue = new CreateReplyRequest();
            inValue.Body = new CreateReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.topicId = topicId;
            inValue.Body.replyToId = replyToId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            CreateReplyResponse retVal = ((ForumIngegrationSoap)(this)).CreateReply(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.CreateReplyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginCreateReply(CreateReplyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateReply(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateReply(string login, string password, int application, int topicId, int replyToId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            CreateReplyRequest inValue = new CreateReplyRequest();
            inValue.Body = new CreateReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.topicId = topicId;
            inValue.Body.replyToId = replyToId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginCreateReply(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReplyResponse ForumIngegrationSoap.EndCreateReply(System.IAsyncResult result) {
            return base.Channel.EndCreateReply(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCreateReply(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            CreateReplyResponse retVal = ((ForumIngegrationSoap)(this)).EndCreateReply(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.CreateReplyResult;
        }
        
        private System.IAsyncResult OnBeginCreateReply(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int topicId = ((int)(inValues[3]));
            int replyToId = ((int)(inValues[4]));
            string subject = ((string)(inValues[5]));
            string body = ((string)(inValues[6]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[7]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[8]));
            return this.BeginCreateReply(login, password, application, topicId, replyToId, subject, body, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndCreateReply(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool CreateReplyResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            CreateReplyResult = this.EndCreateReply(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    CreateReplyResult};
        }
        
        private void OnCreateReplyCompleted(object state) {
            if ((this.CreateReplyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateReplyCompleted(this, new CreateReplyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateReplyAsync(string login, string password, int application, int topicId, int replyToId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues) {
            this.CreateReplyAsync(login, password, application, topicId, replyToId, subject, body, inNames, inValues, null);
        }
        
        public void CreateReplyAsync(string login, string password, int application, int topicId, int replyToId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginCreateReplyDelegate == null)) {
                this.onBeginCreateReplyDelegate = new BeginOperationDelegate(this.OnBeginCreateReply);
            }
            if ((this.onEndCreateReplyDelegate == null)) {
                this.onEndCreateReplyDelegate = new EndOperationDelegate(this.OnEndCreateReply);
            }
            if ((this.onCreateReplyCompletedDelegate == null)) {
                this.onCreateReplyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateReplyCompleted);
            }
            base.InvokeAsync(this.onBeginCreateReplyDelegate, new object[] {
                        login,
                        password,
                        application,
                        topicId,
                        replyToId,
                        subject,
                        body,
                        inNames,
                        inValues}, this.onEndCreateReplyDelegate, this.onCreateReplyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditReplyResponse ForumIngegrationSoap.EditReply(EditReplyRequest request) {
            return base.Channel.EditReply(request);
        }
        
        public bool EditReply(string login, string password, int application, int forumId, int topicId, int replyId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            EditReplyRequest inValue = new EditReplyRequest();
            inValue.Body = new EditReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.replyId = replyId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            EditReplyResponse retVal = ((ForumIngegrationSoap)(this)).EditReply(inValue);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.EditReplyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginEditReply(EditReplyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEditReply(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEditReply(string login, string password, int application, int forumId, int topicId, int replyId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            EditReplyRequest inValue = new EditReplyRequest();
            inValue.Body = new EditReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.replyId = replyId;
            inValue.Body.subject = subject;
            inValue.Body.body = body;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginEditReply(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditReplyResponse ForumIngegrationSoap.EndEditReply(System.IAsyncResult result) {
            return base.Channel.EndEditReply(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEditReply(System.IAsyncResult result, out int format, out byte[] data, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            EditReplyResponse retVal = ((ForumIngegrationSoap)(this)).EndEditReply(result);
            format = retVal.Body.format;
            data = retVal.Body.data;
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.EditReplyResult;
        }
        
        private System.IAsyncResult OnBeginEditReply(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            int topicId = ((int)(inValues[4]));
            int replyId = ((int)(inValues[5]));
            string subject = ((string)(inValues[6]));
            string body = ((string)(inValues[7]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[8]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[9]));
            return this.BeginEditReply(login, password, application, forumId, topicId, replyId, subject, body, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndEditReply(System.IAsyncResult result) {
            int format;
            byte[] data;
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool EditReplyResult;
            format = this.GetDefaultValueForInitialization<int>();
            data = this.GetDefaultValueForInitialization<byte[]>();
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            EditReplyResult = this.EndEditReply(result, out format, out data, out names, out values, out errorMessage);
            return new object[] {
                    format,
                    data,
                    names,
                    values,
                    errorMessage,
                    EditReplyResult};
        }
        
        private void OnEditReplyCompleted(object state) {
            if ((this.EditReplyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EditReplyCompleted(this, new EditReplyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EditReplyAsync(string login, string password, int application, int forumId, int topicId, int replyId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues) {
            this.EditReplyAsync(login, password, application, forumId, topicId, replyId, subject, body, inNames, inValues, null);
        }
        
        public void EditReplyAsync(string login, string password, int application, int forumId, int topicId, int replyId, string subject, string body, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginEditReplyDelegate == null)) {
                this.onBeginEditReplyDelegate = new BeginOperationDelegate(this.OnBeginEditReply);
            }
            if ((this.onEndEditReplyDelegate == null)) {
                this.onEndEditReplyDelegate = new EndOperationDelegate(this.OnEndEditReply);
            }
            if ((this.onEditReplyCompletedDelegate == null)) {
                this.onEditReplyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEditReplyCompleted);
            }
            base.InvokeAsync(this.onBeginEditReplyDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        topicId,
                        replyId,
                        subject,
                        body,
                        inNames,
                        inValues}, this.onEndEditReplyDelegate, this.onEditReplyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteReplyResponse ForumIngegrationSoap.DeleteReply(DeleteReplyRequest request) {
            return base.Channel.DeleteReply(request);
        }
        
        public bool DeleteReply(string login, string password, int application, int forumId, int topicId, int replyId, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            DeleteReplyRequest inValue = new DeleteReplyRequest();
            inValue.Body = new DeleteReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.replyId = replyId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            DeleteReplyResponse retVal = ((ForumIngegrationSoap)(this)).DeleteReply(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.DeleteReplyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginDeleteReply(DeleteReplyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteReply(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteReply(string login, string password, int application, int forumId, int topicId, int replyId, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            DeleteReplyRequest inValue = new DeleteReplyRequest();
            inValue.Body = new DeleteReplyRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.replyId = replyId;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginDeleteReply(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteReplyResponse ForumIngegrationSoap.EndDeleteReply(System.IAsyncResult result) {
            return base.Channel.EndDeleteReply(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteReply(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            DeleteReplyResponse retVal = ((ForumIngegrationSoap)(this)).EndDeleteReply(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.DeleteReplyResult;
        }
        
        private System.IAsyncResult OnBeginDeleteReply(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            int topicId = ((int)(inValues[4]));
            int replyId = ((int)(inValues[5]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[6]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[7]));
            return this.BeginDeleteReply(login, password, application, forumId, topicId, replyId, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndDeleteReply(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool DeleteReplyResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            DeleteReplyResult = this.EndDeleteReply(result, out names, out values, out errorMessage);
            return new object[] {
                    names,
                    values,
                    errorMessage,
                    DeleteReplyResult};
        }
        
        private void OnDeleteReplyCompleted(object state) {
            if ((this.DeleteReplyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteReplyCompleted(this, new DeleteReplyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteReplyAsync(string login, string password, int application, int forumId, int topicId, int replyId, ArrayOfString inNames, ArrayOfString inValues) {
            this.DeleteReplyAsync(login, password, application, forumId, topicId, replyId, inNames, inValues, null);
        }
        
        public void DeleteReplyAsync(string login, string password, int application, int forumId, int topicId, int replyId, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginDeleteReplyDelegate == null)) {
                this.onBeginDeleteReplyDelegate = new BeginOperationDelegate(this.OnBeginDeleteReply);
            }
            if ((this.onEndDeleteReplyDelegate == null)) {
                this.onEndDeleteReplyDelegate = new EndOperationDelegate(this.OnEndDeleteReply);
            }
            if ((this.onDeleteReplyCompletedDelegate == null)) {
                this.onDeleteReplyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteReplyCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteReplyDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        topicId,
                        replyId,
                        inNames,
                        inValues}, this.onEndDeleteReplyDelegate, this.onDeleteReplyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateSubscriptionResponse ForumIngegrationSoap.UpdateSubscription(UpdateSubscriptionRequest request) {
            return base.Channel.UpdateSubscription(request);
        }
        
        public bool UpdateSubscription(string login, string password, int application, int forumId, int topicId, int option, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            UpdateSubscriptionRequest inValue = new UpdateSubscriptionRequest();
            inValue.Body = new UpdateSubscriptionRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.option = option;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            UpdateSubscriptionResponse retVal = ((ForumIngegrationSoap)(this)).UpdateSubscription(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.UpdateSubscriptionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginUpdateSubscription(UpdateSubscriptionRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateSubscription(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateSubscription(string login, string password, int application, int forumId, int topicId, int option, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            UpdateSubscriptionRequest inValue = new UpdateSubscriptionRequest();
            inValue.Body = new UpdateSubscriptionRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            inValue.Body.application = application;
            inValue.Body.forumId = forumId;
            inValue.Body.topicId = topicId;
            inValue.Body.option = option;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginUpdateSubscription(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateSubscriptionResponse ForumIngegrationSoap.EndUpdateSubscription(System.IAsyncResult result) {
            return base.Channel.EndUpdateSubscription(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndUpdateSubscription(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            UpdateSubscriptionResponse retVal = ((ForumIngegrationSoap)(this)).EndUpdateSubscription(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.UpdateSubscriptionResult;
        }
        
        private System.IAsyncResult OnBeginUpdateSubscription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int application = ((int)(inValues[2]));
            int forumId = ((int)(inValues[3]));
            int topicId = ((int)(inValues[4]));
            int option = ((int)(inValues[5]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[6]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[7]));
            return this.BeginUpdateSubscription(login, password, application, forumId, topicId, option, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndUpdateSubscription(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool UpdateSubscriptionResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            UpdateSubscriptionResult = this.EndUpdateSubscription(result, out names, out values, out errorMessage);
            return new object[] {
                    names,
                    values,
                    errorMessage,
                    UpdateSubscriptionResult};
        }
        
        private void OnUpdateSubscriptionCompleted(object state) {
            if ((this.UpdateSubscriptionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateSubscriptionCompleted(this, new UpdateSubscriptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateSubscriptionAsync(string login, string password, int application, int forumId, int topicId, int option, ArrayOfString inNames, ArrayOfString inValues) {
            this.UpdateSubscriptionAsync(login, password, application, forumId, topicId, option, inNames, inValues, null);
        }
        
        public void UpdateSubscriptionAsync(string login, string password, int application, int forumId, int topicId, int option, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginUpdateSubscriptionDelegate == null)) {
                this.onBeginUpdateSubscriptionDelegate = new BeginOperationDelegate(this.OnBeginUpdateSubscription);
            }
            if ((this.onEndUpdateSubscriptionDelegate == null)) {
                this.onEndUpdateSubscriptionDelegate = new EndOperationDelegate(this.OnEndUpdateSubscription);
            }
            if ((this.onUpdateSubscriptionCompletedDelegate == null)) {
                this.onUpdateSubscriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateSubscriptionCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateSubscriptionDelegate, new object[] {
                        login,
                        password,
                        application,
                        forumId,
                        topicId,
                        option,
                        inNames,
                        inValues}, this.onEndUpdateSubscriptionDelegate, this.onUpdateSubscriptionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemindUserIdResponse ForumIngegrationSoap.RemindUserId(RemindUserIdRequest request) {
            return base.Channel.RemindUserId(request);
        }
        
        public bool RemindUserId(string email, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string userId, out string errorMessage) {
            RemindUserIdRequest inValue = new RemindUserIdRequest();
            inValue.Body = new RemindUserIdRequestBody();
            inValue.Body.email = email;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            RemindUserIdResponse retVal = ((ForumIngegrationSoap)(this)).RemindUserId(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            userId = retVal.Body.userId;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.RemindUserIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginRemindUserId(RemindUserIdRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemindUserId(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemindUserId(string email, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            RemindUserIdRequest inValue = new RemindUserIdRequest();
            inValue.Body = new RemindUserIdRequestBody();
            inValue.Body.email = email;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginRemindUserId(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemindUserIdResponse ForumIngegrationSoap.EndRemindUserId(System.IAsyncResult result) {
            return base.Channel.EndRemindUserId(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRemindUserId(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string userId, out string errorMessage) {
            RemindUserIdResponse retVal = ((ForumIngegrationSoap)(this)).EndRemindUserId(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            userId = retVal.Body.userId;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.RemindUserIdResult;
        }
        
        private System.IAsyncResult OnBeginRemindUserId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[1]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[2]));
            return this.BeginRemindUserId(email, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndRemindUserId(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string userId;
            string errorMessage;
            bool RemindUserIdResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            userId = this.GetDefaultValueForInitialization<string>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            RemindUserIdResult = this.EndRemindUserId(result, out names, out values, out userId, out errorMessage);
            return new object[] {
                    names,
                    values,
                    userId,
                    errorMessage,
                    RemindUserIdResult};
        }
        
        private void OnRemindUserIdCompleted(object state) {
            if ((this.RemindUserIdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemindUserIdCompleted(this, new RemindUserIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RemindUserIdAsync(string email, ArrayOfString inNames, ArrayOfString inValues) {
            this.RemindUserIdAsync(email, inNames, inValues, null);
        }
        
        public void RemindUserIdAsync(string email, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginRemindUserIdDelegate == null)) {
                this.onBeginRemindUserIdDelegate = new BeginOperationDelegate(this.OnBeginRemindUserId);
            }
            if ((this.onEndRemindUserIdDelegate == null)) {
                this.onEndRemindUserIdDelegate = new EndOperationDelegate(this.OnEndRemindUserId);
            }
            if ((this.onRemindUserIdCompletedDelegate == null)) {
                this.onRemindUserIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemindUserIdCompleted);
            }
            base.InvokeAsync(this.onBeginRemindUserIdDelegate, new object[] {
                        email,
                        inNames,
                        inValues}, this.onEndRemindUserIdDelegate, this.onRemindUserIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemindPasswordResponse ForumIngegrationSoap.RemindPassword(RemindPasswordRequest request) {
            return base.Channel.RemindPassword(request);
        }
        
        public bool RemindPassword(string email, ArrayOfString inNames, ArrayOfString inValues, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            RemindPasswordRequest inValue = new RemindPasswordRequest();
            inValue.Body = new RemindPasswordRequestBody();
            inValue.Body.email = email;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            RemindPasswordResponse retVal = ((ForumIngegrationSoap)(this)).RemindPassword(inValue);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.RemindPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ForumIngegrationSoap.BeginRemindPassword(RemindPasswordRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemindPassword(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemindPassword(string email, ArrayOfString inNames, ArrayOfString inValues, System.AsyncCallback callback, object asyncState) {
            RemindPasswordRequest inValue = new RemindPasswordRequest();
            inValue.Body = new RemindPasswordRequestBody();
            inValue.Body.email = email;
            inValue.Body.inNames = inNames;
            inValue.Body.inValues = inValues;
            return ((ForumIngegrationSoap)(this)).BeginRemindPassword(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemindPasswordResponse ForumIngegrationSoap.EndRemindPassword(System.IAsyncResult result) {
            return base.Channel.EndRemindPassword(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRemindPassword(System.IAsyncResult result, out ArrayOfString names, out ArrayOfString values, out string errorMessage) {
            RemindPasswordResponse retVal = ((ForumIngegrationSoap)(this)).EndRemindPassword(result);
            names = retVal.Body.names;
            values = retVal.Body.values;
            errorMessage = retVal.Body.errorMessage;
            return retVal.Body.RemindPasswordResult;
        }
        
        private System.IAsyncResult OnBeginRemindPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            ArrayOfString inNames = ((ArrayOfString)(inValues[1]));
            ArrayOfString inValues1 = ((ArrayOfString)(inValues[2]));
            return this.BeginRemindPassword(email, inNames, inValues1, callback, asyncState);
        }
        
        private object[] OnEndRemindPassword(System.IAsyncResult result) {
            ArrayOfString names;
            ArrayOfString values;
            string errorMessage;
            bool RemindPasswordResult;
            names = this.GetDefaultValueForInitialization<ArrayOfString>();
            values = this.GetDefaultValueForInitialization<ArrayOfString>();
            errorMessage = this.GetDefaultValueForInitialization<string>();
            RemindPasswordResult = this.EndRemindPassword(result, out names, out values, out errorMessage);
            return new object[] {
                    names,
                    values,
                    errorMessage,
                    RemindPasswordResult};
        }
        
        private void OnRemindPasswordCompleted(object state) {
            if ((this.RemindPasswordCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemindPasswordCompleted(this, new RemindPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RemindPasswordAsync(string email, ArrayOfString inNames, ArrayOfString inValues) {
            this.RemindPasswordAsync(email, inNames, inValues, null);
        }
        
        public void RemindPasswordAsync(string email, ArrayOfString inNames, ArrayOfString inValues, object userState) {
            if ((this.onBeginRemindPasswordDelegate == null)) {
                this.onBeginRemindPasswordDelegate = new BeginOperationDelegate(this.OnBeginRemindPassword);
            }
            if ((this.onEndRemindPasswordDelegate == null)) {
                this.onEndRemindPasswordDelegate = new EndOperationDelegate(this.OnEndRemindPassword);
            }
            if ((this.onRemindPasswordCompletedDelegate == null)) {
                this.onRemindPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemindPasswordCompleted);
            }
            base.InvokeAsync(this.onBeginRemindPasswordDelegate, new object[] {
                        email,
                        inNames,
                        inValues}, this.onEndRemindPasswordDelegate, this.onRemindPasswordCompletedDelegate, userState);
        }
    }
}
