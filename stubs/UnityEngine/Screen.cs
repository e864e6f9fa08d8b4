// Stand-in for UnityEngine.Screen: the size in pixels of a portrait phone screen (no device).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }
}
