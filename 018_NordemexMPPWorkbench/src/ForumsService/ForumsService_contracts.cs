// The service reference's message contracts, request bodies and completed-event args that the generated
// client (ForumIngegrationSoapClient) uses but no file declared, in the shape of the generated ones.
namespace Nordemex.MPP.Workbench.ForumsService {
    using System.ServiceModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsWrapped=false puts the single Body member directly inside the SOAP body, as an element
    /// named by MessageBodyMember. For requests that name is the operation itself.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    internal class LoginRequest {
        [MessageBodyMember(Name="Login", Namespace="http://www.nordemex.com/", Order=0)]
        public LoginRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class SearchRequest {
        [MessageBodyMember(Name="Search", Namespace="http://www.nordemex.com/", Order=0)]
        public SearchRequestBody Body;
    }

    /// <summary>
    /// Response contracts follow the same pattern, with element names ending in Response.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    internal class SearchResponse {
        [MessageBodyMember(Name="SearchResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public SearchResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class GetForumsRequest {
        [MessageBodyMember(Name="GetForums", Namespace="http://www.nordemex.com/", Order=0)]
        public GetForumsRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class GetForumTopicsRequest {
        [MessageBodyMember(Name="GetForumTopics", Namespace="http://www.nordemex.com/", Order=0)]
        public GetForumTopicsRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class EditTopicRequest {
        [MessageBodyMember(Name="EditTopic", Namespace="http://www.nordemex.com/", Order=0)]
        public EditTopicRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class EditTopicResponse {
        [MessageBodyMember(Name="EditTopicResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public EditTopicResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class CreateReplyRequest {
        [MessageBodyMember(Name="CreateReply", Namespace="http://www.nordemex.com/", Order=0)]
        public CreateReplyRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class CreateReplyResponse {
        [MessageBodyMember(Name="CreateReplyResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public CreateReplyResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class UpdateSubscriptionRequest {
        [MessageBodyMember(Name="UpdateSubscription", Namespace="http://www.nordemex.com/", Order=0)]
        public UpdateSubscriptionRequestBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class UpdateSubscriptionResponse {
        [MessageBodyMember(Name="UpdateSubscriptionResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public UpdateSubscriptionResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    internal class RemindPasswordRequest {
        [MessageBodyMember(Name="RemindPassword", Namespace="http://www.nordemex.com/", Order=0)]
        public RemindPasswordRequestBody Body;
    }

    /// <summary>
    /// Order fixes the element sequence in the XML. EmitDefaultValue=false leaves out null strings
    /// and arrays, whereas the int members carry no such setting and are always sent, including 0.
    /// </summary>
    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class GetForumTopicsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string login;
        [DataMember(EmitDefaultValue=false, Order=1)] public string password;
        [DataMember(Order=2)] public int application;
        [DataMember(Order=3)] public int moduleId;
        [DataMember(Order=4)] public int forumId;
        /// <summary>
        /// Omitted from the message when null, and the same holds for inValues.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=5)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=6)] public ArrayOfString inValues;
    }

    /// <summary>
    /// Same layout as the topics request, with topicId in place of moduleId and forumId, so the
    /// extra arrays move to positions 4 and 5.
    /// </summary>
    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class GetTopicRepliesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string login;
        [DataMember(EmitDefaultValue=false, Order=1)] public string password;
        [DataMember(Order=2)] public int application;
        [DataMember(Order=3)] public int topicId;
        [DataMember(EmitDefaultValue=false, Order=4)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=5)] public ArrayOfString inValues;
    }

    /// <summary>
    /// Subject and body are omitted when null, like the credentials.
    /// </summary>
    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class CreateTopicRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string login;
        [DataMember(EmitDefaultValue=false, Order=1)] public string password;
        [DataMember(Order=2)] public int application;
        [DataMember(Order=3)] public int forumId;
        [DataMember(EmitDefaultValue=false, Order=4)] public string subject;
        [DataMember(EmitDefaultValue=false, Order=5)] public string body;
        [DataMember(EmitDefaultValue=false, Order=6)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=7)] public ArrayOfString inValues;
    }

    /// <summary>
    /// Carries both forumId and topicId, and both are always emitted.
    /// </summary>
    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class DeleteTopicRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string login;
        [DataMember(EmitDefaultValue=false, Order=1)] public string password;
        [DataMember(Order=2)] public int application;
        [DataMember(Order=3)] public int forumId;
        [DataMember(Order=4)] public int topicId;
        [DataMember(EmitDefaultValue=false, Order=5)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=6)] public ArrayOfString inValues;
    }

    /// <summary>
    /// Unlike the other bodies, this one sends no login, password or application, only the e-mail
    /// and the extra arrays. The password-reminder body below has the same shape.
    /// </summary>
    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class RemindUserIdRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string email;
        [DataMember(EmitDefaultValue=false, Order=1)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=2)] public ArrayOfString inValues;
    }

    [DataContract(Namespace="http://www.nordemex.com/")]
    internal class RemindPasswordRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)] public string email;
        [DataMember(EmitDefaultValue=false, Order=1)] public ArrayOfString inNames;
        [DataMember(EmitDefaultValue=false, Order=2)] public ArrayOfString inValues;
    }

    /// <summary>names, values, errorMessage and the result, as the client's OnEnd methods hand them on.</summary>
    internal class DeleteTopicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the operation's outputs by position: names, values, errorMessage, and then the
        /// boolean result.
        /// </summary>
        private object[] results;
        public DeleteTopicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
                this.results = results;
        }
        /// <summary>
        /// Every getter first calls RaiseExceptionIfNecessary. It throws InvalidOperationException
        /// if the call was cancelled and TargetInvocationException wrapping Error if the call
        /// failed, so results are only read after a successful completion.
        /// </summary>
        public ArrayOfString names { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[0])); } }
        public ArrayOfString values { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[1])); } }
        public string errorMessage { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[2])); } }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[3])); } }
    }

    /// <summary>
    /// Same four-slot layout as DeleteTopicCompletedEventArgs.
    /// </summary>
    internal class UpdateSubscriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public UpdateSubscriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
                this.results = results;
        }
        public ArrayOfString names { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[0])); } }
        public ArrayOfString values { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[1])); } }
        public string errorMessage { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[2])); } }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[3])); } }
    }

    /// <summary>
    /// Has one more slot than the others: userId sits at index 2, which moves errorMessage to index
    /// 3 and the result to index 4.
    /// </summary>
    internal class RemindUserIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        public RemindUserIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
                this.results = results;
        }
        public ArrayOfString names { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[0])); } }
        public ArrayOfString values { get { this.RaiseExceptionIfNecessary(); return ((ArrayOfString)(this.results[1])); } }
        public string userId { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[2])); } }
        public string errorMessage { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[3])); } }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[4])); } }
    }
}
