/// <summary>
/// Names of the Lua functions of Resources/Lua/GameController.lua.
/// </summary>
public static class LuaGameController
{
	/// <summary>
	/// Called with the current and the asked state; returns whether to switch, then the state to enter.
	/// </summary>
	public static string GameStateChange = "GameStateChange";
}
