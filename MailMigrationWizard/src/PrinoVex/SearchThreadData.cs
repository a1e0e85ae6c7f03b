namespace PrinoVex
{
    /// <summary>
    /// Class containing the data to be passed to a thread.
    /// </summary>
    internal class SearchThreadData
    {
        //Path selected.
        public string m_path = null;

        //User creds to be impersonated.
        public string m_username = null;
        public string m_passwrd = null;
        public string m_domainname = null;

        public string m_extension = null;

        public string m_currentHost = null;
        
        /// <summary>
        /// The host's position in m_ArrayHosts.
        /// </summary>
        public int ThreadIndex = 0;
        /// <summary>
        /// A per-host copy of the search settings, passed as the thread pool state object.
        /// </summary>
        public SearchThreadData(string p_path, string p_username, string p_passwrd, string p_domainname, string p_extension, string p_currentHost)
        {
            m_path = p_path;
            m_username = p_username;
            m_passwrd = p_passwrd;
            m_domainname = p_domainname;
            m_extension = p_extension;
            m_currentHost = p_currentHost;
        }
    } // SearchThreadData 


}
