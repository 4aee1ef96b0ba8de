// Plain stand-in for the Unity engine's Analytics (not Unity itself): an event is printed.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) { Debug.Log("Analytics: " + customEventName); }
    }
}
