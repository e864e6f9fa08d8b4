using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class ForkliftView : MonoBehaviour
{
	public int index;

	private NavMeshAgent m_agent;

	private Animator m_anim;

	/// <summary>
	/// The state is public so other code can read or set it directly.
	/// </summary>
	public ForkliftState m_state;

	private float curTime;

	private float idleTime;

	private float loadingTime;

	private float unloadingTime;

	private float speed;

	private StationView targetStation;

	private Transform carSlider;

	private Image imgFill;

	private Vector3 targetPos = default(Vector3);

	private ParticleSystem psCash;

	private int capacity;

	private int curCount;

	private TrainView targetTrain;

	private TrainCarriageView carriageView;

	private BuildingPoint buildingPoint;

	private Transform gainTr;

	private TextMeshPro txtGain;

	private Coroutine coDelay;

	private Vector3 spawnPos = default(Vector3);

	private BrickPileProxy bricksPile;

	private Transform brickParent;

	private Transform trails;

	private Tweener tweenerRot;

	private Transform trail2;

	private ResearchChangeProxy mrDriver;

	private ResearchChangeProxy mrCar;

	private Material baseCarM;

	private ParticleSystem psSpawn;

	/// <summary>
	/// This flag is public and set from outside the class.
	/// </summary>
	public bool isModel;

	private float unitLength;

	/// <summary>
	/// The tap speed-up flag goes together with the current and maximum speed-up times declared
	/// below.
	/// </summary>
	private bool clickSpeedUp;

	private float curSpeedUpTime;

	private float maxSpeedUpTime;

	/// <summary>
	/// The forklift's level (its capacity level), which the entrances' speed bonus reads.
	/// </summary>
	public int lv;

	private int worldID;

	/// <summary>
	/// Sets the forklift up for its machine; bricks it still carries stay on it.
	/// </summary>
	public void Init(int _index)
	{
		index = _index;
		worldID = MachineCtrl.Instance.worldID;
		m_agent = GetComponent<NavMeshAgent>();
		psCash = transform.Find("PsCash").GetComponent<ParticleSystem>();
		txtGain = transform.Find("Gain").GetComponent<TextMeshPro>();
		bricksPile = GetComponentInChildren<BrickPileProxy>(true);
		loadingTime = DataHandler.Instance.ConstantData.forkliftLoadTime;
		unloadingTime = DataHandler.Instance.ConstantData.forkliftLoadTime;
		targetStation = null;
		targetTrain = null;
		m_state = ForkliftState.Idle;
		RefreshData();
		ShowBox(curCount > 0);
	}

	/// <summary>
	/// Frees its station and goes back to the pool it was made from.
	/// </summary>
	public void Recycle()
	{
		if (targetStation != null)
			targetStation.isUse = false;
		targetStation = null;
		ObjectHandler.RecycleDynamicObject("View/Maps/ForkliftView", this);
	}

	public void RefreshData()
	{
		MachineData data = MachineMgr.Instance.GetInfo(worldID).GetData(MachineDataType.ForkliftCapacity);
		capacity = (int)data.GetValue();
		lv = data.Lv;
		RefreshSpeed();
	}

	public void RefreshSpeed()
	{
		// The office's ForkliftSpeed scales the base speed; a tap and the forklift boost double it.
		OfficeData forkliftSpeed = OfficeMgr.Instance.GetInfo(worldID).GetData(OfficeDataType.ForkliftSpeed);
		speed = DataHandler.Instance.ConstantData.forkliftMoveSpeed * forkliftSpeed.GetValue() * MachineCtrl.Instance.extarSpeedMul * (clickSpeedUp ? 2f : 1f) * (MachineMgr.Instance.forkliftSpeedUp ? 2f : 1f);
		m_agent.speed = speed;
	}

	/// <summary>
	/// Its line: it parks at point0 and waits there for work.
	/// </summary>
	public void SetPoint(Transform point0, Transform point1)
	{
		SetSpawn(point0.position);
		transform.position = spawnPos;
		targetPos = point1.position;
		m_agent.SetDestination(spawnPos);
	}

	public void SetSpawn(Vector3 pos)
	{
		spawnPos = pos;
	}

	private void Update()
	{
		if (clickSpeedUp)
		{
			curSpeedUpTime += Time.deltaTime;
			if (curSpeedUpTime >= maxSpeedUpTime)
			{
				clickSpeedUp = false;
				RefreshSpeed();
			}
		}
		switch (m_state)
		{
			case ForkliftState.Idle:
				idleTime += Time.deltaTime;
				if (idleTime >= 0.5f)
				{
					idleTime = 0f;
					FindTarget();
				}
				break;
			case ForkliftState.ToStation:
			case ForkliftState.ToTrain:
			case ForkliftState.ToSpawn:
				Move();
				break;
			case ForkliftState.WaitTrain:
				NextState();
				break;
			case ForkliftState.Loading:
				curTime += Time.deltaTime;
				ShowProgress(curTime / loadingTime);
				if (curTime >= loadingTime)
					NextState();
				break;
			case ForkliftState.Unloading:
				curTime += Time.deltaTime;
				ShowProgress(curTime / unloadingTime);
				if (curTime >= unloadingTime)
					NextState();
				break;
		}
	}

	private void Move()
	{
		if (m_agent.remainingDistance <= 0.05f)
			NextState();
	}

	/// <summary>
	/// At the station it loads what the station holds, up to its capacity; loaded, it drives to
	/// the first train with a free carriage (or waits for one); there it unloads, the bricks are
	/// sold at the Office BrickPrice, and it drives back to its place.
	/// </summary>
	public void NextState()
	{
		switch (m_state)
		{
			case ForkliftState.ToStation:
				int count;
				targetStation.ReduceItem(capacity - curCount, out count);
				curCount += count;
				Global.gameSystem.curBrickCount = curCount;
				ShowBox(curCount > 0);
				curTime = 0f;
				m_state = ForkliftState.Loading;
				break;
			case ForkliftState.Idle:
			case ForkliftState.Loading:
			case ForkliftState.WaitTrain:
				if (targetStation != null)
					targetStation.isUse = false;
				targetStation = null;
				// While an order runs the load goes to its building instead of a train.
				if (OrderMgr.Instance.GetOrderInfo(worldID).State == OrderState.Doing && (buildingPoint = BuildingCtrl.Instance.GetCanUsePoint(transform.position)) != null)
				{
					m_agent.SetDestination(buildingPoint.GetPos());
					m_state = ForkliftState.ToTrain;
					break;
				}
				TrainCtrlView trainCtrl = TrackAnchorMgr.INS.PlayerTf[worldID.ToString()].GetComponentInChildren<TrainCtrlView>();
				targetTrain = trainCtrl.GetCanUseTrainView(transform.position, 1);
				if (targetTrain == null)
				{
					m_state = ForkliftState.WaitTrain;
					break;
				}
				carriageView = targetTrain.GetCanUseCarriage(1);
				m_agent.SetDestination(carriageView.transform.position);
				m_state = ForkliftState.ToTrain;
				break;
			case ForkliftState.ToTrain:
				curTime = 0f;
				m_state = ForkliftState.Unloading;
				break;
			case ForkliftState.Unloading:
				// At the building the load goes to the order (the point is freed first: the last
				// load ends the order).
				if (buildingPoint != null)
				{
					bricksPile.FlyToBuilding(unloadingTime);
					buildingPoint.Reset();
					buildingPoint = null;
					int delivered = curCount;
					curCount = 0;
					ToSpawn(ForkliftState.Idle);
					Send.SendMsg(SendType.AddOrder, worldID, delivered);
					break;
				}
				OfficeData brickPrice = OfficeMgr.Instance.GetInfo(worldID).GetData(OfficeDataType.BrickPrice);
				double gain = curCount * brickPrice.GetValue() * (DoubleRVMgr.Instance.inUse ? 2 : 1);
				CurrencyMgr.Instance.AddCoin(gain);
				txtGain.text = "+" + gain;
				psCash.Play();
				// The carriage takes the load; a full train leaves and an empty one takes its place.
				carriageView.Init(1, 1f);
				targetTrain.brickTypeID++;
				if (targetTrain.IsFull())
					targetTrain.SetModel(targetTrain.go);
				curCount = 0;
				Global.gameSystem.curBrickCount = 0;
				ShowBox(false);
				targetTrain = null;
				carriageView = null;
				ToSpawn(ForkliftState.Idle);
				break;
			case ForkliftState.ToSpawn:
				m_state = ForkliftState.Idle;
				break;
		}
	}

	private void ToSpawn(ForkliftState _state)
	{
		m_agent.SetDestination(spawnPos);
		m_state = ForkliftState.ToSpawn;
	}

	public void AcceptOrder()
	{
		if (m_state == ForkliftState.WaitTrain)
			NextState();
	}

	/// <summary>
	/// On its way to the building (or unloading there) it takes its load to a train instead.
	/// </summary>
	public void OrderCancel()
	{
		if (buildingPoint == null)
			return;
		buildingPoint.Reset();
		buildingPoint = null;
		m_state = ForkliftState.WaitTrain;
	}

	/// <summary>
	/// Loaded, it goes on to a train; else to the machine's forklift target, or the fullest free
	/// station with bricks.
	/// </summary>
	private void FindTarget()
	{
		if (curCount > 0)
		{
			NextState();
			return;
		}
		targetStation = MachineCtrl.Instance.FindForkliftTarget();
		if (targetStation == null)
		{
			foreach (StationView station in MachineCtrl.Instance.ctrlView.stationList)
			{
				if (!station.isUse && station.curItemCount > 0 && (targetStation == null || station.curItemCount > targetStation.curItemCount))
					targetStation = station;
			}
		}
		if (targetStation != null)
			ToTargetStation();
	}

	private void ToTargetStation(bool rot = false)
	{
		targetStation.isUse = true;
		ToStation();
	}

	private void ToStation()
	{
		m_agent.SetDestination(targetStation.transform.position);
		m_state = ForkliftState.ToStation;
	}

	private void ShowProgress(float progress)
	{
		if (imgFill != null)
			imgFill.fillAmount = Mathf.Clamp01(progress);
	}

	public void ShowBox(bool show)
	{
		bricksPile.ShowBrick(show ? curCount : 0);
	}

	private System.Collections.IEnumerator Delay()
	{
		return null;
	}

	/// <summary>
	/// A tap speeds the forklift up for a while.
	/// </summary>
	public void ClickSpeedUp()
	{
		clickSpeedUp = true;
		curSpeedUpTime = 0f;
		maxSpeedUpTime = DataHandler.Instance.ConstantData.forkliftClickSpeedUpTime;
		RefreshSpeed();
	}

	/// <summary>
	/// This only fires if the forklift has a collider that receives mouse or touch input.
	/// </summary>
	private void OnMouseDown()
	{
		ClickSpeedUp();
	}

	public void RefreshResearchView()
	{
	}

	public void PlaySpawnFx()
	{
	}
}
