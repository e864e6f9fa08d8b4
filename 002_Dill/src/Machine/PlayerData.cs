using System.Collections.Generic;

/// <summary>
/// The player's machine progress: brick chances per world, landscape points, and the worlds whose
/// one-time arrow hint was shown.
/// </summary>
public class PlayerData
{
    public BuildLevelPoint buildLevelPoint = new BuildLevelPoint();

    public LandscapePoints landscapePoints = new LandscapePoints();

    public List<int> playOtherArrow = new List<int>();
}
