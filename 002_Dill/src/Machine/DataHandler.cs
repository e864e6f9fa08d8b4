/// <summary>
/// The machine's constants and the player's machine progress.
/// </summary>
public class DataHandler : Singleton<DataHandler>
{
    public ConstantData ConstantData = new ConstantData();

    public PlayerData PlayerData = new PlayerData();
}
