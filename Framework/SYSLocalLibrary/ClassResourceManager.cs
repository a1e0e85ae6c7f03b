using System.Collections.Generic;

namespace SYSLocalLibrary
{
    /// <summary>
    /// The program's localised resources; m_dictShortcutKeys maps a key code ((int)Keys) to a command name.
    /// </summary>
    public class ClassResourceManager
    {
        public Dictionary<int, string> m_dictShortcutKeys = new Dictionary<int, string>();
    }
}
