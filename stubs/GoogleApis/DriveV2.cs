// Stand-in for Google.Apis.Drive.v2 (not served): the file lookup the code makes.
using Google.Apis.Services;
using Google.Apis.StandIns;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v2.Data
{
    /// <summary>
    /// Only four fields are kept, where the library's Drive v2 File also has parents, labels, file
    /// size and more.
    /// </summary>
    public class File
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("mimeType")] public string MimeType { get; set; }
        [JsonProperty("alternateLink")] public string AlternateLink { get; set; }
    }
}

namespace Google.Apis.Drive.v2
{
    public class DriveService : StandInService
    {
        public DriveService(Initializer p_objInitializer) : base(p_objInitializer, "drive", "www.googleapis.com", "drive/v2/")
        {
            Files = new FilesResource(this);
        }

        public FilesResource Files { get; private set; }
    }

    public class FilesResource
    {
        private readonly IClientService m_objService;

        public FilesResource(IClientService p_objService)
        {
            m_objService = p_objService;
        }

        public GetRequest Get(string p_strFileId)
        {
            return new GetRequest(m_objService) { FileId = p_strFileId };
        }

        public class GetRequest : StandInRequest<Data.File>
        {
            public GetRequest(IClientService p_objService) : base(p_objService, "GET", "files/{fileId}", null) { }
            [RequestParameter("fileId", RequestParameterType.Path)] public string FileId { get; set; }
        }
    }
}
