using UnityEngine;
using XLua;

/// <summary>
/// Holds the game's Lua environment, with the game scripts of Resources/Lua loaded.
/// </summary>
public static class LuaManager
{
	public static LuaEnv luaEnv;

	public static void Init()
	{
		luaEnv = new LuaEnv();
		luaEnv.DoString(Resources.Load<TextAsset>("Lua/GameController").text, "GameController");
	}
}
