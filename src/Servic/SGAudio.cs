/*
 * Times how long an audio clip plays: Play sets the shared playing flag and runs DoPlay as a job
 * whose Yieldable lets callers wait for the end, DoPlay checks once per frame, and Stop only
 * clears the flag that DoPlay re-checks after each yield.
 */
using System.Collections.Generic;
using FF.Common;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.System
{
    /// <summary>
    /// 一段音频(音频预制上的组件)，由 AudioService 播放与停止
    /// <para>这里不发声: 播放只计时，长度到了(或被停止)即结束，循环的音频直到停止才结束</para>
    /// </summary>
    public class SGAudio : MonoBehaviour
    {
        /// <summary>
        /// 长度(秒)
        /// </summary>
        [SerializeField]
        private float length;

        /// <summary>
        /// 是否循环
        /// </summary>
        [SerializeField]
        private bool loop;

        private readonly int mID = IDs.NewID("SGAudio");

        private bool mPlaying;

        public int ID { get { return mID; } }

        public string Group { get; set; }

        public SGAudioType Type { get; set; }

        public bool Mute { get; set; }

        public bool Playing { get { return mPlaying; } }

        /// <summary>
        /// 播放，播完或被停止时结束
        /// </summary>
        public Yieldable Play()
        {
            mPlaying = true;
            return DoPlay().RunAsJob();
        }

        public void Stop()
        {
            mPlaying = false;
        }

        private IEnumerator<Yieldable> DoPlay()
        {
            // Real time since startup is not scaled by Time.timeScale, so slowing or pausing game
            // time does not stretch the length.
            float startTime = Time.realtimeSinceStartup;
            do
            {
                // As a do-while, this yields at least one frame even when length is 0; with length
                // 2 and loop false it ends at the first check after 2 real seconds, and with loop
                // true only Stop ends it.
                yield return null;
            }
            while (mPlaying && (loop || Time.realtimeSinceStartup - startTime < length));

            // Reached on both exits, so Playing turns false when the length runs out as well as
            // after Stop.
            mPlaying = false;
        }
    }
}
