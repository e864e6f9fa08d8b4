using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// One sand type record, loaded row by row through the RefBase overrides.
/// </summary>
[Token(Token = "0x2000130")]
public class RefSand : RefBase
{
	[Token(Token = "0x600082A")]
	[Address(RVA = "0x9CD910", Offset = "0x9CD910", VA = "0x9CD910", Slot = "4")]
	public override string GetFirstKeyName()
	{
		return null;
	}

	[Token(Token = "0x600082B")]
	[Address(RVA = "0x9CD95C", Offset = "0x9CD95C", VA = "0x9CD95C", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
	}

	[Token(Token = "0x600082C")]
	[Address(RVA = "0x9CDBB8", Offset = "0x9CDBB8", VA = "0x9CDBB8")]
	public static RefSand GetRef(int itemID)
	{
		return null;
	}

	[Token(Token = "0x40006CB")]
	[FieldOffset(Offset = "0xC")]
	public int Index;

	[Token(Token = "0x40006CC")]
	[FieldOffset(Offset = "0x10")]
	public SandDataType SandDataType;

	/// <summary>
	/// BaseCost is an int, so it cannot hold a cost above int.MaxValue (2,147,483,647).
	/// </summary>
	[Token(Token = "0x40006CD")]
	[FieldOffset(Offset = "0x14")]
	public int BaseCost;

	[Token(Token = "0x40006CE")]
	[FieldOffset(Offset = "0x18")]
	public int DefaultLv;

	[Token(Token = "0x40006CF")]
	[FieldOffset(Offset = "0x1C")]
	public int MaxLv;

	[Token(Token = "0x40006D0")]
	[FieldOffset(Offset = "0x20")]
	public string IconStr;

	[Token(Token = "0x40006D1")]
	[FieldOffset(Offset = "0x24")]
	public string Desc;

	/// <summary>
	/// A static map keyed by int and shared by every RefSand row.
	/// </summary>
	[Token(Token = "0x40006CA")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefSand> cacheMap;

	[Token(Token = "0x600082D")]
	[Address(RVA = "0x9CDD1C", Offset = "0x9CDD1C", VA = "0x9CDD1C")]
	public RefSand()
	{
	}

	[Token(Token = "0x600082E")]
	[Address(RVA = "0x9CDD24", Offset = "0x9CDD24", VA = "0x9CDD24")]
	static RefSand()
	{
	}
}
