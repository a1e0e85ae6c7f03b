using System;
using System.Reflection;
using Logger;

namespace TORTEZA.ReaderManager
{
    /// <summary>
    /// Loads a reader plug-in: the assembly from its path and the named reader class (public or not), created
    /// with the given arguments.
    /// </summary>
    public class ReaderManager
    {
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("ReaderManager");

        /// <returns>The reader, or null when anything fails.</returns>
        public object GetReader(string p_strDllPath, string p_strClassName, object[] p_objArgs)
        {
            try
            {
                Type l_objType = Assembly.LoadFrom(p_strDllPath).GetType(p_strClassName, true);
                return Activator.CreateInstance(l_objType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, p_objArgs, null);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ReaderManager", "GetReader", ex);
                return null;
            }
        }
    }
}
