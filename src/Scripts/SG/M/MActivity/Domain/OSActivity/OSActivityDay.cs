/*
 * Per-day display config read from serialized fields. SelectDay builds a name by appending "_xuan"
 * to the day, so day 3 gives "3_xuan". TabStrList splits tabList on commas each time it is read
 * and keeps no cached copy.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.Domain.OSActivity
{
    internal class OSActivityDay
    {
        [SerializeField]
        private int day;//显示几天
        [SerializeField]
        private string tabList;//tab按钮的可选值

        public OSActivityDay()
        {

        }

        public int Day
        {
            get { return day; }
        }

        public string SelectDay
        {
            get
            {
                return day + "_xuan";
            }
        }

        public IList<String> TabStrList
        {
            get
            {
                return tabList.SplitByChar(',');
            }
        }
    }
}
