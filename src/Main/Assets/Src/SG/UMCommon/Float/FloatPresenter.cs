/*
 * Translates a FloatInfo into the shared FloatViewData and, when the view loads, plays a receive
 * sound for icon-and-word floats.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Float.Domain;
using Assets.Src.SG.System;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MCommon.Float
{
    class FloatPresenter : Presenter
    {
        [Inject(false)]
        private FloatViewData mFVD;

        [Inject(false)]
        private AudioService mAS;

        public FloatPresenter() : base()
        {
        }

        public void UpdateInfo(FloatInfo info)
        {
            // LEFT and RIGHT shift PositionX from its current value, while any other position
            // resets it to 0; starting from 0, LEFT gives -80 and RIGHT gives 150.
            if (info.PosType == FloatPosition.LEFT)
            {
                mFVD.PositionX.Value -= 80;
            }
            else if (info.PosType == FloatPosition.RIGHT)
            {
                mFVD.PositionX.Value += 150;
            }
            else
            {
                mFVD.PositionX.Value = 0;
            }

            // These comparisons leave at most one show flag true.
            mFVD.ShowWord.Value = info.FloatType == FloatType.WORD;
            mFVD.ShowIconAndWord.Value = info.FloatType == FloatType.ICON_AND_WORD;
            mFVD.ShowIcon.Value = info.FloatType == FloatType.ICON;

            // Desc feeds both the plain text and DescInfo, which pairs with the item name.
            mFVD.Desc.Value = info.Desc;
            mFVD.IconName.Value = info.IconName;

            mFVD.NameInfo.Value = info.ItemName;
            mFVD.DescInfo.Value = info.Desc;
        }

        public override void OnViewLoad(object[] args)
        {
            var info = (FloatInfo)args[0];
            if (info.FloatType == FloatType.ICON_AND_WORD)
            {
                mAS.PlayAudio(SGAudioType.EFFECT_UI_RECEIVE_208);
            }
        }
    }
}
