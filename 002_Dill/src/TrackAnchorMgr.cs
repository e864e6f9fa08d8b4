/// <summary>
/// The truck layout's configuration, read from the game's own areas: the office row by level
/// (TypeID is 50 per level, Output the level), the building and the machine (no limits), and
/// whether the map is open (not in this build: one map, the closed layout); for the trains, the
/// machine level, one train per station, the world roots by id and whether the world's order runs.
/// </summary>
public class TrackAnchorMgr : Singleton<TrackAnchorMgr>
{
    public class Model
    {
        public int TypeID;
        public int Output;
        public int MaxTruckCount;
        public int TruckCapacity = 4;
        public float UnlockCapacity = 1f;
        public int TargetPoint;
        public int BoxID;
        public int Product;
        public int CostNum = 1;
        public int OutputNum = 1;
        public int Material;

        public int GetOutputTypeId(int output)
        {
            return output;
        }
    }

    public class ModelTable
    {
        private readonly System.Func<int, Model> get;

        public ModelTable(System.Func<int, Model> get)
        {
            this.get = get;
        }

        public Model GetModel(int id)
        {
            return get(id);
        }

        public Model GetModel(string id)
        {
            return get(int.Parse(id));
        }

        /// <summary>
        /// A carriage's row of a world by its cost (none: one cost for every carriage).
        /// </summary>
        public Model GetCarriageData(int worldID, int cost)
        {
            return null;
        }

        public System.Collections.Generic.List<Model> modelList = new System.Collections.Generic.List<Model>();
    }

    public class User
    {
        public bool IsOpenMap(int worldID)
        {
            return false;
        }

        public int GetMachineLv(int worldID)
        {
            return MachineMgr.Instance.GetInfo(worldID).GetData(MachineDataType.MachineLv).Lv;
        }

        /// <summary>
        /// The trains waiting at a world's machine: one per station.
        /// </summary>
        public int GetWorldStackUnit(int worldID)
        {
            int count = 0;
            while (MachineMgr.Instance.GetInfo(worldID).GetStation(count) != null)
                count++;
            return count;
        }

        /// <summary>
        /// Whether the world's order runs (accepted, not yet done or out of time).
        /// </summary>
        public bool IsOrder(int worldID)
        {
            return OrderMgr.Instance.GetOrderInfo(worldID).State == OrderState.Doing;
        }
    }

    public static TrackAnchorMgr INS
    {
        get { return Instance; }
    }

    public ModelTable OfficeConfigMgr = new ModelTable(lv => new Model { TypeID = lv * 50, Output = lv });
    public ModelTable BuildingDataMgr = new ModelTable(worldID => new Model());
    public ModelTable MachineDataMgr = new ModelTable(worldID => new Model());
    public User UserModel = new User();
    public ModelTable TruckConfigMgr = new ModelTable(id => new Model());
    public ModelTable OrderDataMgr = new ModelTable(worldID => new Model());
    public ModelTable OrderBoxDataMgr = new ModelTable(boxID => new Model());
    public ModelTable EquipDataMgr = new ModelTable(equipID => new Model());
    public ModelTable CarriageConfigMgr = new ModelTable(id => new Model());
    public System.Collections.Generic.Dictionary<string, UnityEngine.Transform> PlayerTf = new System.Collections.Generic.Dictionary<string, UnityEngine.Transform>();
}
