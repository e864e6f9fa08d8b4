/// <summary>
/// Counts, for the first three missions of the list (A, B, C), the progress they got (Add) and
/// their claims (Up).
/// </summary>
public class HHGM : GlobalSingleton<HHGM>
{
	public int addMissionA;

	public int addMissionB;

	public int addMissionC;

	public int upMissionA;

	public int upMissionB;

	public int upMissionC;

	public void AddMissionA() { addMissionA++; }

	public void AddMissionB() { addMissionB++; }

	public void AddMissionC() { addMissionC++; }

	public void UpMissionA() { upMissionA++; }

	public void UpMissionB() { upMissionB++; }

	public void UpMissionC() { upMissionC++; }
}
