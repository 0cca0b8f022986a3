/*
 * UI container that shows and hides by setting a CanvasGroup's alpha and raycast blocking together
 * with the GameObject's active state. Appear can start a job that moves the anchored y from minus
 * the container's height up to 0. The job is kept in mShiftJob, so any later Appear, Disappear or
 * Dispose cancels it first, and the job clears the field itself when it finishes. Awake hides the
 * container so nothing shows or takes touches before the first Appear.
 */
using System.Collections.Generic;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.System.Visual
{
    /// <summary>
    /// UI 视图容器: 铺满所在的 UI 根节点，用 CanvasGroup 控制显示与触摸
    /// </summary>
    public class UIVisualContainer : AbstractVisualContainer
    {
        /// <summary>
        /// 从底部移入的时长(秒)
        /// </summary>
        private const float SHIFT_DURATION = 0.25f;

        private CanvasGroup mCanvasGroup;

        private Job mShiftJob;

        /// <summary>
        /// Looks up the CanvasGroup lazily and caches it; a missing component leaves the cache null
        /// and SetShown then does nothing.
        /// </summary>
        private CanvasGroup CanvasGroup
        {
            get
            {
                if (mCanvasGroup.IsNull())
                {
                    mCanvasGroup = GetComponent<CanvasGroup>();
                }
                return mCanvasGroup;
            }
        }

        void Awake()
        {
            // 加载完毕出现之前不显示、不接受触摸
            SetShown(false);
        }

        public override void AddChild(GameObject child)
        {
            child.transform.SetParent(transform, false);
        }

        public override Yieldable Appear(AppearType type = AppearType.NONE)
        {
            // Cancelling first keeps two slide jobs from writing the position at once.
            StopShift();

            gameObject.SetActive(true);
            SetShown(true);

            if (type == AppearType.SHIFT_IN_FROM_BOTTOM)
            {
                // The returned job ends when the slide ends, so callers can yield on it.
                mShiftJob = ShiftInFromBottom().RunAsJob();
                return mShiftJob;
            }

            return Jobs.None;
        }

        public override Yieldable Disappear()
        {
            StopShift();

            SetShown(false);
            gameObject.SetActive(false);

            return Jobs.None;
        }

        public override void Dispose()
        {
            StopShift();
            base.Dispose();
        }

        private void SetShown(bool shown)
        {
            CanvasGroup cg = CanvasGroup;
            if (cg.IsNotNull())
            {
                cg.alpha = shown ? 1f : 0f;
                cg.blocksRaycasts = shown;
            }
        }

        private void StopShift()
        {
            if (mShiftJob.IsNotNull())
            {
                mShiftJob.Cancel();
                mShiftJob = null;
            }
        }

        private IEnumerator<Yieldable> ShiftInFromBottom()
        {
            RectTransform rt = GetComponent<RectTransform>();
            if (rt.IsNull())
            {
                yield break;
            }

            float height = rt.rect.height;
            float startTime = Time.realtimeSinceStartup;
            float passed = 0f;

            while (passed < SHIFT_DURATION)
            {
                float t = passed / SHIFT_DURATION;
                // Example: height 200 with 0.125 s passed gives t = 0.5 and y = -100; time is
                // sampled after each yield, so the last step can jump from under 0.25 s straight
                // to the final set below.
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, Mathf.Lerp(-height, 0f, t));
                yield return null;
                passed = Time.realtimeSinceStartup - startTime;
            }

            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 0f);
            mShiftJob = null;
        }
    }
}
