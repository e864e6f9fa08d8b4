using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's world state and the game's base numbers as the world views read them, taken from
/// the area managers.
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
        public static List<List<Transform>> loopPathList = new List<List<Transform>> { new List<Transform>(), new List<Transform>() };
        public static List<PathPoint> pathPoint = new List<PathPoint>();
        public static int truckCount;
        public static float truckSpeedUpMul = 1f;
        public static float truckClickUpTime = 3f;
        public static float truckClickUpSpeed = 2f;

        /// <summary>
        /// Units a second at the office's TruckSpeed level (4 at level 1's 1.0).
        /// </summary>
        public static float truckSpeedBase
        {
            get { return 4f * OfficeMgr.Instance.GetInfo(OfficeMgr.curWorldID).GetData(OfficeDataType.TruckSpeed).GetValue(); }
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
