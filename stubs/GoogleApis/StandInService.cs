// Stand-in base for the Google API client libraries that no registry serves: a service and its requests,
// sent through the real Google.Apis request machinery to the service's address.
using System.Collections.Generic;
using System.Reflection;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.StandIns
{
    public abstract class StandInService : BaseClientService
    {
        private readonly string m_strName, m_strBaseUri, m_strBasePath;

        protected StandInService(Initializer p_objInitializer, string p_strName, string p_strHost, string p_strBasePath) : base(p_objInitializer)
        {
            m_strName = p_strName;
            m_strBasePath = p_strBasePath;
            m_strBaseUri = "https://" + p_strHost + "/" + p_strBasePath;
        }

        public override string Name { get { return m_strName; } }
        public override string BaseUri { get { return m_strBaseUri; } }
        public override string BasePath { get { return m_strBasePath; } }
        public override IList<string> Features { get { return new string[0]; } }
    }

    /// <summary>
    /// One call of an API: its HTTP method, its path under the service and its body. The subclass's
    /// [RequestParameter] properties fill the {name} parts of the path and the query.
    /// </summary>
    public abstract class StandInRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        private readonly string m_strHttpMethod, m_strRestPath;
        private readonly object m_objBody;

        protected StandInRequest(IClientService p_objService, string p_strHttpMethod, string p_strRestPath, object p_objBody)
            : base(p_objService)
        {
            m_strHttpMethod = p_strHttpMethod;
            m_strRestPath = p_strRestPath;
            m_objBody = p_objBody;
            InitParameters();
        }

        public override string MethodName { get { return m_strHttpMethod.ToLowerInvariant(); } }
        public override string HttpMethod { get { return m_strHttpMethod; } }
        public override string RestPath { get { return m_strRestPath; } }

        protected override object GetBody()
        {
            return m_objBody;
        }

        protected override void InitParameters()
        {
            base.InitParameters();
            foreach (PropertyInfo l_objProperty in GetType().GetProperties())
            {
                RequestParameterAttribute l_objAttribute = (RequestParameterAttribute)System.Attribute.GetCustomAttribute(l_objProperty, typeof(RequestParameterAttribute));
                if (l_objAttribute != null)
                    RequestParameters.Add(l_objAttribute.Name, new Parameter { Name = l_objAttribute.Name, IsRequired = l_objAttribute.Type == RequestParameterType.Path,
                                                                             ParameterType = l_objAttribute.Type == RequestParameterType.Path ? "path" : "query" });
            }
        }
    }
}
