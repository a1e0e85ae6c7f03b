// Stand-in for Google.Apis.Admin.Directory.directory_v1 (not served): the user lookup the code makes.
using Google.Apis.Services;
using Google.Apis.StandIns;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    /// <summary>
    /// Only the primary email is carried; the library's User also has fields such as name, aliases
    /// and organizations.
    /// </summary>
    public class User
    {
        [JsonProperty("primaryEmail")] public string PrimaryEmail { get; set; }
    }
}

namespace Google.Apis.Admin.Directory.directory_v1
{
    using Google.Apis.Admin.Directory.directory_v1.Data;

    public class DirectoryService : StandInService
    {
        public DirectoryService(Initializer p_objInitializer) : base(p_objInitializer, "admin", "admin.googleapis.com", "admin/directory/v1/")
        {
            Users = new UsersResource(this);
        }

        public UsersResource Users { get; private set; }

        public static class Scope
        {
            public static string AdminDirectoryUser = "https://www.googleapis.com/auth/admin.directory.user";
        }
    }

    public class UsersResource
    {
        private readonly IClientService m_objService;

        public UsersResource(IClientService p_objService)
        {
            m_objService = p_objService;
        }

        public GetRequest Get(string p_strUserKey)
        {
            return new GetRequest(m_objService) { UserKey = p_strUserKey };
        }

        public class GetRequest : StandInRequest<User>
        {
            public GetRequest(IClientService p_objService) : base(p_objService, "GET", "users/{userKey}", null) { }
            [RequestParameter("userKey", Google.Apis.Util.RequestParameterType.Path)] public string UserKey { get; set; }
        }
    }
}
