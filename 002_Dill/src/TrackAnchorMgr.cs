/// <summary>
/// The truck layout's configuration, read from the game's own areas: the office row by level
/// (TypeID is 50 per level, Output the level), the building and the machine (no limits), and
/// whether the map is open (not in this build: one map, the closed layout).
/// </summary>
public class TrackAnchorMgr : Singleton<TrackAnchorMgr>
{
    public class Model
    {
        public int TypeID;
        public int Output;
        public int MaxTruckCount;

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
    }

    public class User
    {
        public bool IsOpenMap(int worldID)
        {
            return false;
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
}
