using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's base design numbers (times in minutes unless said otherwise), and the player's world
/// state as the world views read it, taken from the area managers.
/// </summary>
public static class GlobalData
{
	public static class Character
	{
		public static int worldState;
		public static int curWorldState;
		public static int worldLv;
		public static int curGrassLawn;
	}

	public static class Guild
	{
		public static int guildLv;
	}

	/// <summary>
	/// A point of the loop path: its position and whether it carries an effect.
	/// </summary>
	public class PathPoint
	{
		public Vector3 position;
		public float fx;
	}

	public static class GameBase
	{
		/// <summary>
		/// Added to the world's speed while the total speed-up runs.
		/// </summary>
		public static float totalSpeedUpBase = 1f;

		public static float totalSpeedUpTime = 5f;

		/// <summary>
		/// Coins that unlock a world's auto area, times the remote config's unlock_cost_mul.
		/// </summary>
		public static double autoAreaUnlockCost = 2000;

		/// <summary>
		/// How long an excavator, truck or forklift boost lasts.
		/// </summary>
		public static float adUpTime = 3f;

		/// <summary>
		/// Time until the aircraft brings its reward, and the share of the coins it brings.
		/// </summary>
		public static float offLineRewardTime = 2f;

		public static double offLineRewardRate = 0.1;

		/// <summary>
		/// Seconds between two interstitial offers.
		/// </summary>
		public static float interADTime = 180f;

		public static List<List<Transform>> loopPathList = new List<List<Transform>> { new List<Transform>(), new List<Transform>() };
		public static List<PathPoint> pathPoint = new List<PathPoint>();
		public static int truckCount;
		public static float truckSpeedUpMul = 1f;
		public static float truckClickUpTime = 3f;
		public static float truckClickUpSpeed = 2f;

		/// <summary>
		/// Units a second at the office's TruckSpeed level (4 at level 1's 1.0), doubled while the
		/// truck boost runs.
		/// </summary>
		public static float truckSpeedBase
		{
			get { return 4f * OfficeMgr.Instance.GetData(OfficeDataType.TruckSpeed).GetValue() * (OfficeMgr.Instance.truckSpeedUp ? 2 : 1); }
		}
	}

	/// <summary>
	/// The unlock panels show from this sand level.
	/// </summary>
	public static int GameBoxUnlockLevel = 5;

	public static WorldDataBase WorldBase;

	/// <summary>
	/// The current world's sand item whose RefSand Index is index (1..4).
	/// </summary>
	public static SandData GetSandData(int index)
	{
		foreach (SandData data in SandMgr.Instance.GetInfo(SandMgr.curWorldID).dataDic.Values)
			if (data.refSand.Index == index)
				return data;
		return null;
	}
}
