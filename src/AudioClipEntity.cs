/*
 * A clip id paired with its playback volume, which defaults to 1, and its clip.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    [Serializable]
    public class AudioClipEntity
    {
        public AudioClipId Id;
        public float Volume = 1f;
        public AudioClip TargetAudioClip;
    }
}
