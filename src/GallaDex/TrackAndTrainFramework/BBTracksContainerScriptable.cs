/*
 * Stores track entries in a ScriptableObject asset, each holding string lines, a name and raw
 * bytes, plus an integer index in activeTrackToPlay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GallaDex.TrackAndTrainFramework
{
    [System.Serializable]
    public class BBTracksContainerScriptable : ScriptableObject
    {
        [System.Serializable]
        public class TracksDataContainer
        {
            public List<string> TracksData;
            public string trackname;
            /// <summary>
            /// The bytes stay serialized but are hidden from the Inspector.
            /// </summary>
            [HideInInspector]
            public byte[] bytes;
        }
        public TracksDataContainer[] tracksDataList;
        public int activeTrackToPlay;
    }
}
