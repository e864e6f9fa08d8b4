/*
 * Declares the game's state and category enums, a few plain data holders for chest rewards,
 * purchases and tuning values, a broadcast callback delegate, and one extension on Component. The
 * types only hold values and have no behaviour of their own, apart from the extension, which
 * returns false for any component.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
	{
		/// <summary>
		/// Returns default(bool), so the result is false for every component and every T; the type
		/// argument is never examined.
		/// </summary>
		public static bool IsSameOrSubclassOf<T>(this Component t)
		{
			return default(bool);
		}
	}
}

public enum ADUpState
{
	Ready,
	Show,
	InUse
}

public enum ADUpType
{
	ExcavatorUp,
	TruckUp,
	ForkliftUp,
	SpeedMul,
	SpeedCut,
	FlyReward,
	PropUp,
	TotalSpeedUp
}

public enum AreaType
{
	Machine,
	Sand,
	Office,
	AutoArea
}

public enum AutoAreaDataType
{
	RigSpeed,
	RigCapacity,
	Normal
}

public enum BaseTutorialState
{
	None,
	Welcome,
	WorkerGather,
	UpgradeGrape,
	WorkerDesc,
	LoadingTruck,
	TruckTransport,
	TruckUnload,
	UpgradeMachine,
	Product,
	Forklift,
	UpgradeOffice
}

public enum BattleState
{
	Wait,
	Game,
	Pause,
	WaitRevive,
	GameOver
}

/// <summary>
/// Takes any number of arguments boxed as object, so a receiver must cast each one by its position.
/// </summary>
public delegate void BroadcastCallBack(params object[] _objs);

public enum ChestRarity
{
	/// <summary>
	/// Numbering starts at 1, so Free is 1 and Legendary is 4; a zero value matches no named
	/// member.
	/// </summary>
	Free = 1,
	Rare,
	Epic,
	Legendary
}

public class ChestRewardData
{
	public ChestRewardType rewardType;
	public int rewardID;
	/// <summary>
	/// Held as a double rather than an int like rewardID, so large cash amounts can go past the int
	/// range.
	/// </summary>
	public double rewardCount;
}

public enum ChestRewardType
{
	Manager,
	Cash
}

public enum CurrencyType
{
	Cash,
	Diamond
}

public enum ExcavatorState
{
	Idle,
	Move,
	Rotate,
	Working,
	BackToStart
}

public enum ExcavatorUnLoadState
{
	None,
	WaitTruck,
	WaitUnload,
	UnLoading,
	// The excavator's move states: digging at its place (Idle), driving its path (Move), going
	// to its waiting point once full (MoveToIdle).
	Idle,
	Move,
	MoveToIdle
}

public enum FlyRewardType
{
	Aircraft,
	SpeedUp
}

public enum ForkliftState
{
	Idle,
	Rot,
	ToStation,
	Loading,
	ToTrain,
	WaitTrain,
	Unloading,
	ToSpawn
}

public enum GameState
{
	None,
	Loading,
	Main,
	Battle,
	GameOver,
	LoadingScene
}

public enum HWAdRewardType
{
	None,
	FlyCoin,
	FlySpeedUp,
	IncomeBoost,
	Offline
}

public class IAPData
{
	public string id;
	public UnityEngine.Purchasing.ProductType productType;
	public string desc;
	public IAPRewardType rewardType;
	public int rewardNum;
	public string iconStr;
	public string price;
}

public enum IAPRewardType
{
	NoAds2,
	NoAds7,
	NoAdsPlus,
	Diamond,
	AdTicket,
	OfflineManager,
	MarketingExpert
}

public enum ItemType
{
	TimeWarp
}

public class JsonInfo
{
	public float AB_test_users;
	public float unlock_cost_mul;
	public float upgrade_cost_mul;
	public bool new_upgrade_window;
	public Newtonsoft.Json.Linq.JObject json;
}

public enum MachineDataType
{
	MachineLv,
	ProductSpeed,
	ForkliftCount,
	ForkliftCapacity,
	StationCapacity
}

public enum ManagerCardRarity
{
	/// <summary>
	/// Starts at 1 like ChestRarity, so Common is 1 and Epic is 3; default(ManagerCardRarity) is 0
	/// and has no name.
	/// </summary>
	Common = 1,
	Rare,
	Epic
}

public enum ManagerCardSkill
{
	None,
	Efficient,
	Capacity,
	SpeedCost,
	CapacityCost,
	ForkliftCapacity,
	MachineCapacity,
	ForkliftCapacityCost,
	MachineCapacityCost,
	OrderReward,
	ClickEfficient,
	OrderExtension,
	EpicOrder,
	VehicleSpeed,
	TruckSpeed,
	ForkliftSpeed,
	MissionReward,
	BrickPrice,
	PriceCost,
	/// <summary>
	/// EMPTY shares the value 0 with None, so the two compare equal and ToString on either may
	/// return either name.
	/// </summary>
	EMPTY = None
}
