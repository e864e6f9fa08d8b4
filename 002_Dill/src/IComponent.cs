/// <summary>
/// Marks a scene component of the game's own (no members).
/// </summary>
public interface IComponent
{
}
