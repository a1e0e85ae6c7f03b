using System;
using System.Reflection;
using Logger;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.WriterManager
{
    /// <summary>
    /// Loads a writer plug-in: the assembly from its path, its factory class by name (public or not), and the
    /// writer that the factory creates from the first argument.
    /// </summary>
    public class WriterManager
    {
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("WriterManager");

        /// <returns>The writer, or null when anything fails.</returns>
        public object GetWriter(string p_strDllPath, string p_strClassName, object[] p_objArgs)
        {
            try
            {
                Type l_objType = Assembly.LoadFrom(p_strDllPath).GetType(p_strClassName, true);
                IMailboxWriterFactory l_objFactory = (IMailboxWriterFactory)Activator.CreateInstance(l_objType, true);
                return l_objFactory.CreateInstance((CreateMailboxWriterParams)p_objArgs[0]);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("WriterManager", "GetWriter", ex);
                return null;
            }
        }
    }
}
