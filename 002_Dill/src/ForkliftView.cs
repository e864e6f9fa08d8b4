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

	public void Init(int _index)
	{
	}

	public void Recycle()
	{
	}

	public void RefreshData()
	{
	}

	public void SetSpawn(Vector3 pos)
	{
	}

	private void Update()
	{
	}

	private void Move()
	{
	}

	public void NextState()
	{
	}

	private void ToSpawn(ForkliftState _state)
	{
	}

	public void AcceptOrder()
	{
	}

	public void OrderCancel()
	{
	}

	private void FindTarget()
	{
	}

	private void ToTargetStation(bool rot = false)
	{
	}

	private void ToStation()
	{
	}

	private void ShowProgress(float progress)
	{
	}

	public void ShowBox(bool show)
	{
	}

	private System.Collections.IEnumerator Delay()
	{
		return null;
	}

	public void ClickSpeedUp()
	{
	}

	/// <summary>
	/// This only fires if the forklift has a collider that receives mouse or touch input.
	/// </summary>
	private void OnMouseDown()
	{
	}

	public void RefreshResearchView()
	{
	}

	public void PlaySpawnFx()
	{
	}
}
