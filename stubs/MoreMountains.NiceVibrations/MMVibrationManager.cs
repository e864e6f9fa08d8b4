// Stand-in for the Nice Vibrations package (MoreMountains): the device can't vibrate here; whether
// the game turned haptics on or off is kept so that it can be read back.
namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager
    {
        public static bool HapticsActive { get; private set; } = true;

        public static void SetHapticsActive(bool status)
        {
            HapticsActive = status;
        }
    }
}
