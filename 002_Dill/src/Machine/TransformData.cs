/// <summary>
/// One model of a machine layout: the prefab spawned, the name it takes, its local position, and
/// the component it stands for when the root already has that component.
/// </summary>
public class TransformData
{
    public string componentName = "";

    public string prefabName = "";

    public string tfName = "";

    public float posX;

    public float posY;

    public float posZ;
}
