using System.Linq;

/// <summary>
/// The entrance production constants: seconds of a cycle, per-world product time, and the speed
/// bonus per station, forklift and sand level (indexed by level, 0..20); the forklifts' times.
/// </summary>
public class ConstantData
{
    public float machineProductMaxTime = 3f;

    public float[] machineProductTime = { 2f, 2f, 2f };

    public float[] machineSpeed = Enumerable.Range(0, 21).Select(lv => 1f + 0.1f * lv).ToArray();

    public float[] forkLiftSpeed = Enumerable.Range(0, 21).Select(lv => 0.05f * lv).ToArray();

    public float machineSpeedMax = 3f;

    // The forklifts: how fast they drive, how long a load or unload takes, how long a tap speeds
    // them up.
    public float forkliftMoveSpeed = 4f;

    public float forkliftLoadTime = 1f;

    public float forkliftClickSpeedUpTime = 3f;

    public float[] sandSpeed = Enumerable.Range(0, 21).Select(lv => 0.05f * lv).ToArray();
}
