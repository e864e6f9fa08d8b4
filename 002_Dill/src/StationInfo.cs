/// <summary>
/// One of the machine's brick stations: its place (0..2) and how many bricks it holds.
/// </summary>
public class StationInfo
{
	public int id;

	public int capacity;
}
