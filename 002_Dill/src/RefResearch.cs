using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// One research step record. Each instance holds one parsed data row, and all rows share the static
/// cacheMap below.
/// </summary>
[Token(Token = "0x200012F")]
public class RefResearch : RefBase
{
	[Token(Token = "0x6000825")]
	[Address(RVA = "0x9CD2C8", Offset = "0x9CD2C8", VA = "0x9CD2C8", Slot = "4")]
	public override string GetFirstKeyName()
	{
		return null;
	}

	[Token(Token = "0x6000826")]
	[Address(RVA = "0x9CD314", Offset = "0x9CD314", VA = "0x9CD314", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
	}

	/// <summary>
	/// Static lookup that takes an int task id, the same key type as cacheMap.
	/// </summary>
	[Token(Token = "0x6000827")]
	[Address(RVA = "0x9CD6F8", Offset = "0x9CD6F8", VA = "0x9CD6F8")]
	public static RefResearch GetRef(int taskId)
	{
		return null;
	}

	[Token(Token = "0x40006BE")]
	[FieldOffset(Offset = "0xC")]
	public int Index;

	[Token(Token = "0x40006BF")]
	[FieldOffset(Offset = "0x10")]
	public ResearchArea ResearchArea;

	[Token(Token = "0x40006C0")]
	[FieldOffset(Offset = "0x14")]
	public ResearchType ResearchType;

	[Token(Token = "0x40006C1")]
	[FieldOffset(Offset = "0x18")]
	public int Step;

	/// <summary>
	/// Profit is a float while Time is an int, so Time cannot hold a fractional value.
	/// </summary>
	[Token(Token = "0x40006C2")]
	[FieldOffset(Offset = "0x1C")]
	public float Profit;

	[Token(Token = "0x40006C3")]
	[FieldOffset(Offset = "0x20")]
	public int Time;

	[Token(Token = "0x40006C4")]
	[FieldOffset(Offset = "0x24")]
	public string Conditions;

	[Token(Token = "0x40006C5")]
	[FieldOffset(Offset = "0x28")]
	public string ResearchSkills;

	[Token(Token = "0x40006C6")]
	[FieldOffset(Offset = "0x2C")]
	public string IconStr;

	[Token(Token = "0x40006C7")]
	[FieldOffset(Offset = "0x30")]
	public string Title;

	[Token(Token = "0x40006C8")]
	[FieldOffset(Offset = "0x34")]
	public string Title2;

	[Token(Token = "0x40006C9")]
	[FieldOffset(Offset = "0x38")]
	public string Desc;

	/// <summary>
	/// This map is static, so one map serves every RefResearch for the life of the app domain and
	/// no instance owns its entries.
	/// </summary>
	[Token(Token = "0x40006BD")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefResearch> cacheMap;

	[Token(Token = "0x6000828")]
	[Address(RVA = "0x9CD85C", Offset = "0x9CD85C", VA = "0x9CD85C")]
	public RefResearch()
	{
	}

	[Token(Token = "0x6000829")]
	[Address(RVA = "0x9CD864", Offset = "0x9CD864", VA = "0x9CD864")]
	static RefResearch()
	{
	}
}
