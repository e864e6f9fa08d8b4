// Stand-in for the remote config service: there is no server here, so a fetch gives the
// default config shipped at Resources/Config/RemoteConfig.json.
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public static class FirebaseRemoteConfig
    {
        public static string FetchJson()
        {
            TextAsset config = Resources.Load<TextAsset>("Config/RemoteConfig");
            return config == null ? null : config.text;
        }
    }
}
