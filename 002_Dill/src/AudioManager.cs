/// <summary>
/// Sound effects by id: this build has no audio clips, so nothing plays.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public void PlaySound(int id, float volume, object owner)
    {
    }
}
