// Stand-in for the platform SDK's utilities: its log goes to the engine's log.
using UnityEngine;

namespace PmangPlus.Unity
{
    public static class PPUtils
    {
        public static void Log(string _text)
        {
            Debug.Log("PPUtils " + _text);
        }
    }
}
