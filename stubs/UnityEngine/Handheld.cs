// Stand-in for the engine's Handheld: the device's vibration, which only goes to the log here.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }
}
