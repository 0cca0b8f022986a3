/*
 * Holds the observable state of a star upgrade screen: ability strings, displays for the current
 * and next star, a flag for the top star and award grids for the star items. Init builds each
 * member through the ViewData factories, and the private setters keep those instances fixed for
 * bound views.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.StarList;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GUpgradeStarViewData : ViewData
    {
        protected override void Init()
        {
            Abilitys = NewList<String>();
            StarItems = NewData<ListViewData<AwardGridViewData>>();
            Star = NewData<StarListViewData>();
            NextStar = NewData<StarListViewData>();
            // TopStar starts false until some update sets it.
            TopStar = NewVal<Boolean>(false);
        }

        public ObsList<String> Abilitys
        {
            get;
            private set;
        }

        public StarListViewData Star
        {
            get;
            private set;
        }

        public StarListViewData NextStar
        {
            get;
            private set;
        }

        public ObsVal<Boolean> TopStar
        {
            get;
            private set;
        }

        public ListViewData<AwardGridViewData> StarItems
        {
            get;
            private set;
        }
    }
}
