using UnityEngine;

/// <summary>
/// Sound effects; nothing is played (the audio output is AudioListener.volume only), a played
/// effect is counted.
/// </summary>
public class MusicPlayMgr : Singleton<MusicPlayMgr>
{
    public int played;

    public void PlayAudioSecondTwice()
    {
        if (AudioListener.volume > 0)
            played++;
    }
}
