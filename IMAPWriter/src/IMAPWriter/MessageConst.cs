/*
 * Holds one shared exception logger, created once and named after this class.
 */
using Logger;

namespace IMAPWriter
{
    class MessageConst
    {
        internal static ExceptionLogger m_ExceptionLogger;
        static MessageConst()
        {
            m_ExceptionLogger = new ExceptionLogger(nameof(MessageConst));
        }
    }
}
