/// <summary>
/// The kinds of machine, by world.
/// </summary>
public enum E_MachineType
{
    T1 = 1,
    T2_Sandwich,
    T3_Tablet,
    T4_Square,
    T5_Segmentation
}
