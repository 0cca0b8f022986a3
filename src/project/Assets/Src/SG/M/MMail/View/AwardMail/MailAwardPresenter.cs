/*
 * Drives the award-mail panel. On load it fills MailAwardViewData from the three view arguments
 * and subscribes to appendix-gain success events, and on unload it removes that handler again.
 * Gain asks MailService for the appendix only while CanGain is true. The success handler then
 * marks the mail as gained when its ID appears in the returned comma-separated list. DeleteMail
 * shows a confirm box and deletes the mail and closes the view only after the user confirms.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MMail.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MMail.View.AwardMail
{
    class MailAwardPresenter : Presenter
    {
        [Inject(false)] private MailAwardViewData mViewData;
        [Inject(false)] private MailService mMailService;
        [Inject(false)] private MailEventGroup mMailEG;

        public MailAwardPresenter() : base() { }

        public void Gain()
        {
            if (mViewData.CanGain.Value)
            {
                // The appendix request passes the mail ID as a string, while DeleteMail passes the
                // long value.
                mMailService.GainAppendix(mViewData.BoxType.Value, mViewData.MailID.Value.ToString());
            }
        }

        public void DeleteMail()
        {
            ViewFacade.OpenNormalConfirmBox(
                CommonExtensions.GetLan("MAIL_VIEW_DELETE_ONE_MAIL_PROMPT"),
                () => { mMailService.DeleteMail(mViewData.BoxType.Value, mViewData.MailID.Value); CloseView(); });
        }

        void OnGainAppendixSucc(MailService service, string mailIDs)
        {
            // The split gives exact tokens, so mail 12 does not match the list "112,120" but does
            // match "5,12".
            if (mailIDs.SplitByChar(',').Contains(mViewData.MailID.Value.ToString()))
            {
                mViewData.UpdateGained(true);
            }
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            // args must hold a Mail, a content string and an award list, in that order, or the
            // casts throw.
            mViewData.Update((Mail)args[0], (string)args[1], (IList<Award>)args[2]);
            mMailEG.OnMailGainAppendixSucc.AddHandler(OnGainAppendixSucc);
        }

        public override void OnViewUnload()
        {
            base.OnViewUnload();

            mMailEG.OnMailGainAppendixSucc.RemoveHandler(OnGainAppendixSucc);
        }
    }
}
