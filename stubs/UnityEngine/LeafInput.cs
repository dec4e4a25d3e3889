// Stands in for UnityEngine.Input (headless: the mouse state is set by the host or a test).
namespace UnityEngine
{
    public static class Input
    {
        static bool s_MouseDown;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int button) => button == 0 && s_MouseDown;

        // stand-in only: the host or a test moves the pointer and holds or releases the left button
        public static void SetMouse(Vector3 position, bool down) { mousePosition = position; s_MouseDown = down; }

        internal static void ResetForEngine() { mousePosition = Vector3.zero; s_MouseDown = false; }
    }
}
