/*
 * Tracks progress as a step count between 0 and a total fixed at creation. Create is the only way
 * to build one, NextStep and SetStep clamp into that range under a lock, and the volatile fields
 * let other threads read the counts.
 */
using UnityEngine;

namespace Assets.Src.Core.Common
{
    public sealed class ProgressCounter
    {
        ProgressCounter()
        {
        }

        volatile int currStep;
        volatile int totalStep;

        public float Progress
        {
            get
            {
                // For example, 3 of 4 steps gives 0.75, while a total of 0 gives 0f/0f, which is
                // NaN.
                return (float)currStep / (float)totalStep;
            }
        }

        public int CurrStep
        {
            get
            {
                return currStep;
            }
        }

        public int TotalStep
        {
            get
            {
                return totalStep;
            }
        }

        public static ProgressCounter Create(int totalStep)
        {
            ProgressCounter pc = new ProgressCounter();
            pc.totalStep = totalStep;
            return pc;
        }

        /// <summary>
        /// A negative num moves back, but never below 0.
        /// </summary>
        public void NextStep(int num = 1)
        {
            lock (this)
            {
                currStep = Mathf.Clamp(currStep + num, 0, totalStep);
            }
        }

        public void SetStep(int step)
        {
            lock (this)
            {
                currStep = Mathf.Clamp(step, 0, totalStep);
            }
        }

        public bool Completed
        {
            get
            {
                // With a total of 0, this is true from the start.
                return currStep == totalStep;
            }
        }
    }
}
