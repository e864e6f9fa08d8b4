using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Per-level excavator and truck figures. Lv is the only int column and every other figure is a
/// double.
/// </summary>
[Token(Token = "0x2000131")]
public class RefSandLvCost : RefBase
{
	[Token(Token = "0x600082F")]
	[Address(RVA = "0x9CDDD0", Offset = "0x9CDDD0", VA = "0x9CDDD0", Slot = "4")]
	public override string GetFirstKeyName()
	{
		return null;
	}

	[Token(Token = "0x6000830")]
	[Address(RVA = "0x9CDE1C", Offset = "0x9CDE1C", VA = "0x9CDE1C", Slot = "5")]
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
	}

	/// <summary>
	/// Static lookup that takes an int, the same key type as cacheMap.
	/// </summary>
	[Token(Token = "0x6000831")]
	[Address(RVA = "0x9CDFA8", Offset = "0x9CDFA8", VA = "0x9CDFA8")]
	public static RefSandLvCost GetRef(int itemID)
	{
		return null;
	}

	[Token(Token = "0x40006D3")]
	[FieldOffset(Offset = "0xC")]
	public int Lv;

	[Token(Token = "0x40006D4")]
	[FieldOffset(Offset = "0x10")]
	public double ExcavatorSpeed;

	[Token(Token = "0x40006D5")]
	[FieldOffset(Offset = "0x18")]
	public double ExcavatorCapacity;

	/// <summary>
	/// Counts are stored as double like the other per-level columns, so convert them before using
	/// one as a whole number.
	/// </summary>
	[Token(Token = "0x40006D6")]
	[FieldOffset(Offset = "0x20")]
	public double ExcavatorCount;

	[Token(Token = "0x40006D7")]
	[FieldOffset(Offset = "0x28")]
	public double TruckCount;

	[Token(Token = "0x40006D2")]
	[FieldOffset(Offset = "0x0")]
	public static Dictionary<int, RefSandLvCost> cacheMap;

	[Token(Token = "0x6000832")]
	[Address(RVA = "0x9CE10C", Offset = "0x9CE10C", VA = "0x9CE10C")]
	public RefSandLvCost()
	{
	}

	[Token(Token = "0x6000833")]
	[Address(RVA = "0x9CE114", Offset = "0x9CE114", VA = "0x9CE114")]
	static RefSandLvCost()
	{
	}
}
