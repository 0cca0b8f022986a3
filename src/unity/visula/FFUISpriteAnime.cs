/*
 * Plays a frame-by-frame animation on a list of UI Images by copying sprites from an
 * FFSpriteSheet. Progress is a schedule from 0 to 1 that advances with elapsed time. The schedule
 * becomes a sheet index, and the sprite is assigned to the listed Images only when that index
 * changes. All enabled instances sit in a shared static list, and one static CenterUpdate,
 * registered with UnityUpdater while the list is not empty, drives them all. Non-looping playback
 * stops after its first completed round.
 */
using FF.Event;
using System;
using System.Collections.Generic;
using InstanceID = System.Int32;
using UnityEngine;
using UnityEngine.UI;
using UnityUpdater = FF.Unity.Worker.UnityUpdater;

namespace FF.Unity.Visula
{
    public class FFUISpriteAnime : MonoBehaviour
    {
        /// <summary>
        /// Caps how many animations that actually changed a sprite CenterUpdate handles in one
        /// call; animations that are idle or unchanged don't count toward it.
        /// </summary>
        public static int updateAnimePreFrame = 5;
        
        private static List<FFUISpriteAnime> animes = new List<FFUISpriteAnime>(); 
        /// <summary>
        /// The index in animes where the next CenterUpdate call resumes; it goes back to 0 after a
        /// full pass.
        /// </summary>
        private static int lastIndex = 0;

        [SerializeField]
        private int frameRate = 10;
        [SerializeField]
        private List<Image> images;
        [SerializeField]
        private FFSpriteSheet spriteSheet;
        [SerializeField]
        private bool autoPlay;
        [SerializeField]
        private bool loop;
        [SerializeField,Range(0,1)]
        private float schedule;

        private Event<FFUISpriteAnime> mOnPlay = new Event<FFUISpriteAnime>();
        public Event<FFUISpriteAnime> OnPlay { get { return mOnPlay; } }
        private int mTotalRound;
        public int TotalRound { get { return mTotalRound; } }

        private Event<FFUISpriteAnime, int> mOnRoundEnd = new Event<FFUISpriteAnime, int>();
        public Event<FFUISpriteAnime, int> OnRoundEnd { get { return mOnRoundEnd; } }

        private float mLastTime;
        private bool mPlaying;
        /// <summary>
        /// A value of -1 forces the first UpdateSprite call to assign a sprite even when the index
        /// comes out as 0.
        /// </summary>
        private int mLastFrameIndex = -1;

        public bool AutoPlay
        {
            get { return autoPlay; }
            set { autoPlay = value; }
        }

        public bool Loop
        {
            get { return loop; }
            set { loop = value; }
        }

        public int FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        public float Schedule { get { return schedule; } }

        public bool Playing { get { return mPlaying; } }

        public FFSpriteSheet SpriteSheet
        {
            get { return spriteSheet; }
            set
            {
                spriteSheet = value;
                // Resetting the cached index makes the next update assign a sprite from the new
                // sheet even if the index has not changed.
                mLastFrameIndex = -1;
            }
        }

        public void AddImage(Image image)
        {
            images.Add(image);
        }

        public void Remove(Image image)
        {
            images.Remove(image);
        }

        public void ClearImages()
        {
            images.Clear();
        }

        public void Play()
        {
            if (!mPlaying)
            {
                mPlaying = true;
                // A finished non-looping run leaves the schedule at 1, so resetting it to 0
                // replays from the first sprite.
                if (schedule >= 1)
                {
                    schedule = 0;
                }
                // Starting the clock here keeps the first time step from counting the time spent
                // stopped.
                mLastTime = Time.time;
                mTotalRound = 0;
                mOnPlay.Trigger(this);
            }
        }

        public void Play(float schedule)
        {
            if (!mPlaying)
            {
                this.schedule = schedule;
                this.Play();
            }
        }

        public void Stop()
        {
            mPlaying = false;
        }

        void Start()
        {
            if (autoPlay)
            {
                Play();
            }
        }

        private bool DoUpdate()
        {
            // The SpriteCount and frameRate checks keep UpdateFrame from dividing by zero.
            if (mPlaying && spriteSheet != null && spriteSheet.SpriteCount > 0 && frameRate > 0)
            {
                if (UpdateFrame(spriteSheet, Time.time))
                {
                    return true;
                }
            }

            return false;
        }

        void OnEnable()
        {
            animes.Add(this);
            // Only the first enabled instance registers the shared update, so CenterUpdate is
            // added just once; OnDisable removes it when the last instance goes.
            if(animes.Count == 1)
            {
                UnityUpdater.Ins.AddOnUpdate(CenterUpdate);
            }
        }

        void OnDisable()
        {
            animes.Remove(this);
            if(animes.Count == 0)
            {
                UnityUpdater.Ins.RemoveOnUpdate(CenterUpdate);
            }
        }

        private bool UpdateFrame(FFSpriteSheet ss, float currTime)
        {
            // Gives the seconds per round. For example, 20 sprites at frameRate 10 take 2 s per
            // round; a 0.5 s frame adds a step of 0.25, so a schedule of 0.9 becomes 1.15, which
            // is round 1 with schedule 0.15.
            float spriteCountForRound = (float)ss.SpriteCount / frameRate;
            float dt = (currTime - mLastTime);
            mLastTime = currTime;
            float step = dt / spriteCountForRound;
            schedule += step;
            int round = (int)schedule;
            schedule -= round;
            if (round > 0)
            {
                mTotalRound += round;
                // When not looping, the schedule is pinned to 1 so the last sprite shows, playback
                // stops, and only then is the round reported.
                if (!loop)
                {
                    schedule = 1;
                    bool result = UpdateSprite(ss);
                    mPlaying = false;
                    mOnRoundEnd.Trigger(this, round);
                    return result;
                }
                // When looping, round can be greater than 1 after a long frame, and it is passed
                // on unchanged.
                mOnRoundEnd.Trigger(this, round);
            }

            return UpdateSprite(ss);
        }

        private bool UpdateSprite(FFSpriteSheet ss)
        {
            // The lerp result is truncated. With 20 sprites, a schedule of 0.15 gives 2.85, so
            // index 2, and a schedule of 1 gives index 19.
            int index = (int)Mathf.Lerp(0, ss.SpriteCount - 1, schedule);
            if(mLastFrameIndex != index)
            {
                mLastFrameIndex = index;
                Sprite sprite;
                if (images.IsNotBlank() && ss.GetByIndex(index, out sprite))
                {
                    for(int i = 0; i < images.Count; i++)
                    {
                        Image image = images[i];
                        image.sprite = sprite;
                    }
                    // Returns true only when the index changed and a sprite was assigned;
                    // CenterUpdate counts these results.
                    return true;
                }
            }
            return false;
        }

        private static void CenterUpdate()
        {
            try
            {
                int count = 0;
                // Resumes from lastIndex. When the loop stops it records i, so that animation is
                // visited again at the start of the next call.
                for (int i = lastIndex; i < animes.Count; i++)
                {
                    var item = animes[i];
                    if (item.DoUpdate())
                    {
                        count++;
                    }

                    if(count >= updateAnimePreFrame)
                    {
                        lastIndex = i;
                        return;
                    }
                }
                lastIndex = 0;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
