/*
 * Copies a few Application settings into properties once, when constructed, so later reads return
 * that snapshot without going back to the Unity API.
 */
using UnityEngine;

namespace Assets.Src.Core.Common
{
    sealed class UnityValues
    {
        public UnityValues()
        {
            platform = Application.platform;
            dataPath = Application.dataPath;
            persistentDataPath = Application.persistentDataPath;
            streamingAssetsPath = Application.streamingAssetsPath;
            version = Application.version;
        }

        public RuntimePlatform platform { get; private set; }

        public string dataPath { get; private set; }

        public string persistentDataPath { get; private set; }

        public string streamingAssetsPath { get; private set; }

        public string version { get; private set; }
    }
}
