namespace FirstPanel.Guide
{
    /// <summary>
    /// Whether a tutorial guide is on screen (no guide in this build).
    /// </summary>
    public static class GuideUtil
    {
        public static bool IsGuideShowing()
        {
            return false;
        }
    }
}
