namespace QUADATIA.StaticMethod
{
    /// <summary>
    /// Keeps the handheld awake and its backlight on while the program runs. Sleep and
    /// backlight belong to the Windows CE device; elsewhere the system keeps its own settings.
    /// </summary>
    public static class StaticMethods
    {
        public static void DisableDeviceSleep()
        {
        }

        public static void EnableDeviceSleep()
        {
        }

        public static void DisableBacklightOff()
        {
        }

        public static void EnableBacklightOff()
        {
        }
    }
}
