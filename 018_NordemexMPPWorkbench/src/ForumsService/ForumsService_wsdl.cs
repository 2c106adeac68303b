namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetTopicRepliesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTopicRepliesResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.GetTopicRepliesResponseBody Body;
        
        public GetTopicRepliesResponse() {
        }
        
        public GetTopicRepliesResponse(Nordemex.MPP.Workbench.ForumsService.GetTopicRepliesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class GetTopicRepliesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool GetTopicRepliesResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string errorMessage;
        
        public GetTopicRepliesResponseBody() {
        }
        
        public GetTopicRepliesResponseBody(bool GetTopicRepliesResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.GetTopicRepliesResult = GetTopicRepliesResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CreateTopicRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateTopic", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.CreateTopicRequestBody Body;
        
        public CreateTopicRequest() {
        }
        
        public CreateTopicRequest(Nordemex.MPP.Workbench.ForumsService.CreateTopicRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class EditTopicRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue = false)]
        public string login;

        [System.Runtime.Serialization.DataMemberAttribute(Order= 1, EmitDefaultValue = false)]
        public string password;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int forumId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int topicId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string subject;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
        public string body;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public EditTopicRequestBody() {
        }
        
        public EditTopicRequestBody(string login, string password, int application, int forumId, int topicId, string subject, string body, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.forumId = forumId;
            this.topicId = topicId;
            this.subject = subject;
            this.body = body;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class EditTopicResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool EditTopicResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string errorMessage;
        
        public EditTopicResponseBody() {
        }
        
        public EditTopicResponseBody(bool EditTopicResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.EditTopicResult = EditTopicResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DeleteTopicRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteTopic", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.DeleteTopicRequestBody Body;
        
        public DeleteTopicRequest() {
        }
        
        public DeleteTopicRequest(Nordemex.MPP.Workbench.ForumsService.DeleteTopicRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DeleteTopicResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteTopicResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.DeleteTopicResponseBody Body;
        
        public DeleteTopicResponse() {
        }
        
        public DeleteTopicResponse(Nordemex.MPP.Workbench.ForumsService.DeleteTopicResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class DeleteTopicResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool DeleteTopicResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public string errorMessage;
        
        public DeleteTopicResponseBody() {
        }
        
        public DeleteTopicResponseBody(bool DeleteTopicResult, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.DeleteTopicResult = DeleteTopicResult;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CreateTopicResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateTopicResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.CreateTopicResponseBody Body;
        
        public CreateTopicResponse() {
        }
        
        public CreateTopicResponse(Nordemex.MPP.Workbench.ForumsService.CreateTopicResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class CreateTopicResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CreateTopicResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string errorMessage;
        
        public CreateTopicResponseBody() {
        }
        
        public CreateTopicResponseBody(bool CreateTopicResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.CreateTopicResult = CreateTopicResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class CreateReplyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue = false)]
        public string login;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue = false)]
        public string password;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int topicId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int replyToId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string subject;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
        public string body;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public CreateReplyRequestBody() {
        }
        
        public CreateReplyRequestBody(string login, string password, int application, int topicId, int replyToId, string subject, string body, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.topicId = topicId;
            this.replyToId = replyToId;
            this.subject = subject;
            this.body = body;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class CreateReplyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CreateReplyResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string errorMessage;
        
        public CreateReplyResponseBody() {
        }
        
        public CreateReplyResponseBody(bool CreateReplyResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.CreateReplyResult = CreateReplyResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class EditReplyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EditReply", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.EditReplyRequestBody Body;
        
        public EditReplyRequest() {
        }
        
        public EditReplyRequest(Nordemex.MPP.Workbench.ForumsService.EditReplyRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class EditReplyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue = false)]
        public string login;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue = false)]
        public string password;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int forumId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int topicId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int replyId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
        public string subject;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
        public string body;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public EditReplyRequestBody() {
        }
        
        public EditReplyRequestBody(string login, string password, int application, int forumId, int topicId, int replyId, string subject, string body, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.forumId = forumId;
            this.topicId = topicId;
            this.replyId = replyId;
            this.subject = subject;
            this.body = body;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class EditReplyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EditReplyResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.EditReplyResponseBody Body;
        
        public EditReplyResponse() {
        }
        
        public EditReplyResponse(Nordemex.MPP.Workbench.ForumsService.EditReplyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class EditReplyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool EditReplyResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string errorMessage;
        
        public EditReplyResponseBody() {
        }
        
        public EditReplyResponseBody(bool EditReplyResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.EditReplyResult = EditReplyResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DeleteReplyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteReply", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.DeleteReplyRequestBody Body;
        
        public DeleteReplyRequest() {
        }
        
        public DeleteReplyRequest(Nordemex.MPP.Workbench.ForumsService.DeleteReplyRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class DeleteReplyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue = false)]
        public string login;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue = false)]
        public string password;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int forumId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int topicId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int replyId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public DeleteReplyRequestBody() {
        }
        
        public DeleteReplyRequestBody(string login, string password, int application, int forumId, int topicId, int replyId, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.forumId = forumId;
            this.topicId = topicId;
            this.replyId = replyId;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class DeleteReplyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteReplyResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.DeleteReplyResponseBody Body;
        
        public DeleteReplyResponse() {
        }
        
        public DeleteReplyResponse(Nordemex.MPP.Workbench.ForumsService.DeleteReplyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class DeleteReplyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool DeleteReplyResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public string errorMessage;
        
        public DeleteReplyResponseBody() {
        }
        
        public DeleteReplyResponseBody(bool DeleteReplyResult, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.DeleteReplyResult = DeleteReplyResult;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
}
