/// <summary>
/// The kind of a world in the world table. Normal counts as the empty value.
/// </summary>
public enum WorldType
{
	Normal,
	Water
}
