using System.Text;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The framework's log: every call prints one line through the engine's Debug.Log.
    /// </summary>
    public static class DDLog
    {
        /// <summary>
        /// Prints the arguments on one line, separated by spaces. A null argument prints as "null".
        /// </summary>
        public static void Log(params object[] aArgs)
        {
            if (aArgs == null)
            {
                Debug.Log("null");
                return;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < aArgs.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(aArgs[i] == null ? "null" : aArgs[i].ToString());
            }
            Debug.Log(sb.ToString());
        }
    }
}
