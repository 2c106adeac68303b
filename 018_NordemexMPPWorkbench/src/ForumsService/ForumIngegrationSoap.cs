namespace Nordemex.MPP.Workbench.ForumsService
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.nordemex.com/", ConfigurationName="ForumsService.ForumIngegrationSoap")]
    internal interface ForumIngegrationSoap
    {
        
        // CODEGEN: Parameter 'loginResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/Login", ReplyAction="*")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/Login", ReplyAction="*")]
        System.IAsyncResult BeginLogin(LoginRequest request, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLogin(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'searchResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/Search", ReplyAction="*")]
        SearchResponse Search(SearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/Search", ReplyAction="*")]
        System.IAsyncResult BeginSearch(SearchRequest request, System.AsyncCallback callback, object asyncState);
        
        SearchResponse EndSearch(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'forumsResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/GetForums", ReplyAction="*")]
        GetForumsResponse GetForums(GetForumsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/GetForums", ReplyAction="*")]
        System.IAsyncResult BeginGetForums(GetForumsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetForumsResponse EndGetForums(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'forumTopicsResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/GetForumTopics", ReplyAction="*")]
        GetForumTopicsResponse GetForumTopics(GetForumTopicsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/GetForumTopics", ReplyAction="*")]
        System.IAsyncResult BeginGetForumTopics(GetForumTopicsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetForumTopicsResponse EndGetForumTopics(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'topicReplyResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/GetTopicReplies", ReplyAction="*")]
        GetTopicRepliesResponse GetTopicReplies(GetTopicRepliesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/GetTopicReplies", ReplyAction="*")]
        System.IAsyncResult BeginGetTopicReplies(GetTopicRepliesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetTopicRepliesResponse EndGetTopicReplies(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'createTopicResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/CreateTopic", ReplyAction="*")]
        CreateTopicResponse CreateTopic(CreateTopicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/CreateTopic", ReplyAction="*")]
        System.IAsyncResult BeginCreateTopic(CreateTopicRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateTopicResponse EndCreateTopic(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'editTopicResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/EditTopic", ReplyAction="*")]
        EditTopicResponse EditTopic(EditTopicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/EditTopic", ReplyAction="*")]
        System.IAsyncResult BeginEditTopic(EditTopicRequest request, System.AsyncCallback callback, object asyncState);
        
        EditTopicResponse EndEditTopic(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'deleteTopicResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/DeleteTopic", ReplyAction="*")]
        DeleteTopicResponse DeleteTopic(DeleteTopicRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/DeleteTopic", ReplyAction="*")]
        System.IAsyncResult BeginDeleteTopic(DeleteTopicRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteTopicResponse EndDeleteTopic(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'createReplyResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/CreateReply", ReplyAction="*")]
        CreateReplyResponse CreateReply(CreateReplyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/CreateReply", ReplyAction="*")]
        System.IAsyncResult BeginCreateReply(CreateReplyRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateReplyResponse EndCreateReply(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'editReplyResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/EditReply", ReplyAction="*")]
        EditReplyResponse EditReply(EditReplyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/EditReply", ReplyAction="*")]
        System.IAsyncResult BeginEditReply(EditReplyRequest request, System.AsyncCallback callback, object asyncState);
        
        EditReplyResponse EndEditReply(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'deleteReplyResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/DeleteReply", ReplyAction="*")]
        DeleteReplyResponse DeleteReply(DeleteReplyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/DeleteReply", ReplyAction="*")]
        System.IAsyncResult BeginDeleteReply(DeleteReplyRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteReplyResponse EndDeleteReply(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'updateSubscriptionResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/UpdateSubscription", ReplyAction="*")]
        UpdateSubscriptionResponse UpdateSubscription(UpdateSubscriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/UpdateSubscription", ReplyAction="*")]
        System.IAsyncResult BeginUpdateSubscription(UpdateSubscriptionRequest request, System.AsyncCallback callback, object asyncState);
        
        UpdateSubscriptionResponse EndUpdateSubscription(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'RemindUserIdResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/RemindUserId", ReplyAction="*")]
        RemindUserIdResponse RemindUserId(RemindUserIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/RemindUserId", ReplyAction="*")]
        System.IAsyncResult BeginRemindUserId(RemindUserIdRequest request, System.AsyncCallback callback, object asyncState);
        
        RemindUserIdResponse EndRemindUserId(System.IAsyncResult result);
        
        // CODEGEN: Parameter 'RemindPasswordResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.nordemex.com/RemindPassword", ReplyAction="*")]
        RemindPasswordResponse RemindPassword(RemindPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.nordemex.com/RemindPassword", ReplyAction="*")]
        System.IAsyncResult BeginRemindPassword(RemindPasswordRequest request, System.AsyncCallback callback, object asyncState);
        
        RemindPasswordResponse EndRemindPassword(System.IAsyncResult result);
    }
}
