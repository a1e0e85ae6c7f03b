// Stand-in for Google.Apis.Gmail.v1 (not served): the labels and message calls the code makes.
using System.Collections.Generic;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.StandIns;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1.Data
{
    /// <summary>
    /// Only id, raw and labelIds are kept; the library's Message also has threadId, snippet,
    /// payload and more.
    /// </summary>
    public class Message
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("raw")] public string Raw { get; set; }
        [JsonProperty("labelIds")] public IList<string> LabelIds { get; set; }
    }

    public class Label
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class ListLabelsResponse
    {
        [JsonProperty("labels")] public IList<Label> Labels { get; set; }
    }
}

namespace Google.Apis.Gmail.v1
{
    using Google.Apis.Gmail.v1.Data;

    public class GmailService : StandInService
    {
        public GmailService(Initializer p_objInitializer) : base(p_objInitializer, "gmail", "gmail.googleapis.com", "gmail/v1/")
        {
            Users = new UsersResource(this);
        }

        public UsersResource Users { get; private set; }
    }

    /// <summary>
    /// Only labels and messages are offered, where the library's users resource also has drafts,
    /// threads, history and settings.
    /// </summary>
    public class UsersResource
    {
        public UsersResource(IClientService p_objService)
        {
            Labels = new LabelsResource(p_objService);
            Messages = new MessagesResource(p_objService);
        }

        public LabelsResource Labels { get; private set; }
        public MessagesResource Messages { get; private set; }

        public class LabelsResource
        {
            private readonly IClientService m_objService;

            public LabelsResource(IClientService p_objService)
            {
                m_objService = p_objService;
            }

            public ListRequest List(string p_strUserId)
            {
                return new ListRequest(m_objService) { UserId = p_strUserId };
            }

            public CreateRequest Create(Label p_objLabel, string p_strUserId)
            {
                return new CreateRequest(m_objService, p_objLabel) { UserId = p_strUserId };
            }

            public GetRequest Get(string p_strUserId, string p_strId)
            {
                return new GetRequest(m_objService) { UserId = p_strUserId, Id = p_strId };
            }

            public class ListRequest : StandInRequest<ListLabelsResponse>
            {
                public ListRequest(IClientService p_objService) : base(p_objService, "GET", "users/{userId}/labels", null) { }
                [RequestParameter("userId", RequestParameterType.Path)] public string UserId { get; set; }
            }

            public class CreateRequest : StandInRequest<Label>
            {
                public CreateRequest(IClientService p_objService, Label p_objBody) : base(p_objService, "POST", "users/{userId}/labels", p_objBody) { }
                [RequestParameter("userId", RequestParameterType.Path)] public string UserId { get; set; }
            }

            public class GetRequest : StandInRequest<Label>
            {
                public GetRequest(IClientService p_objService) : base(p_objService, "GET", "users/{userId}/labels/{id}", null) { }
                [RequestParameter("userId", RequestParameterType.Path)] public string UserId { get; set; }
                [RequestParameter("id", RequestParameterType.Path)] public string Id { get; set; }
            }
        }

        /// <summary>
        /// Only Insert exists here; the library's messages resource also lists, gets, sends,
        /// imports and deletes messages.
        /// </summary>
        public class MessagesResource
        {
            private readonly IClientService m_objService;

            public MessagesResource(IClientService p_objService)
            {
                m_objService = p_objService;
            }

            /// <summary>Stores the message (its base64url Raw) in the mailbox, as IMAP APPEND does.</summary>
            public InsertRequest Insert(Message p_objMessage, string p_strUserId)
            {
                return new InsertRequest(m_objService, p_objMessage) { UserId = p_strUserId };
            }

            public class InsertRequest : StandInRequest<Message>
            {
                public InsertRequest(IClientService p_objService, Message p_objBody) : base(p_objService, "POST", "users/{userId}/messages", p_objBody) { }
                [RequestParameter("userId", RequestParameterType.Path)] public string UserId { get; set; }
                [RequestParameter("internalDateSource", RequestParameterType.Query)] public InternalDateSourceEnum? InternalDateSource { get; set; }

                /// <summary>
                /// DateHeader is the only choice here; the library's enum also offers ReceivedTime.
                /// </summary>
                public enum InternalDateSourceEnum
                {
                    [StringValue("dateHeader")] DateHeader
                }
            }
        }
    }
}
