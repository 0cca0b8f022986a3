/*
 * This pop-up view loads the confirm box prefab into its container and hands the injected view
 * data to the prefab's NormalConfirmBox. It then lets NormalConfirmBoxPresenter fill that data
 * from the open arguments. Clicks are routed by element name: SureBtn and CancelBtn close the box
 * and then run an optional callback, while NotPromptPanel toggles the not-prompt flag in
 * CommonService. Pausing and resuming the pop hides and shows the prefab.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.GainGeneral.View;
using Assets.Src.SG.M.MCommon.Notice.GameNotice;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using UnityEngine.EventSystems;
using UnityEngine;
using Assets.Src.SG.M.MBarracks.Domain;

namespace Assets.Src.SG.M.MCommon.ConfirmBox
{
	/// <summary>
	/// 通用选择确定框的View类。
	/// </summary>
	class NormalConfirmBoxView : BasicPopView<NormalConfirmBoxPresenter>
	{
        [Inject( false )]
        private NormalConfirmBoxViewData viewData;

        [Inject( false )]
        private CommonService mCommonService;

        private GameObject normalConfirmBox;
        /// <summary>
        /// Clicking outside the box does not close it, so it closes through the button handlers
        /// registered in DoPopLoad.
        /// </summary>
        protected override bool ClickToClose { get { return false; } }
		
        protected override void DoPopContinue()
        {
            normalConfirmBox.SetActive( true );
        }

        protected override void DoPopPause()
        {
            normalConfirmBox.SetActive( false );
        }

        protected override IEnumerator<Yieldable> DoEnter( params object[] args )
		{
			yield return Container.Appear( AppearType.NONE );
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoPopLoad( params object[] args )
		{
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab( "common/prefab/normalconfirmbox", "NormalConfirmBox", ghost, Container, true );
            normalConfirmBox = ghost.AsPrefab();
            NormalConfirmBox controller = normalConfirmBox.GetComponent<NormalConfirmBox>();
            controller.BindData( viewData );
            // The argument layout is args[0] content string, args[1] confirm Action, args[2]
            // cancel Action, args[3] show-cancel flag and args[4] ConfirmBoxNotPromptType. Fewer
            // than five arguments, or a value of another type, makes these casts fail.
            Presenter.Update( ( string )args[ 0 ], ( bool )args[ 3 ], ( ConfirmBoxNotPromptType )args[ 4 ] );

			UIEvent.onClick.AddHandler( ( UIVisualElement catcher, PointerEventData eventData ) =>
			{
				// Close is requested before the callback runs, and a null callback is skipped.
				Close();
				Action action = ( Action )args[ 1 ];
				if( action.IsNotNull() )
				{
					action();
				}
			} ).Filter( ( UIVisualElement catcher ) =>
			{
				return catcher.ElementName == "SureBtn"; 
			} );

            UIEvent.onClick.AddHandler( ( UIVisualElement catcher, PointerEventData eventData ) =>
            {               
                // Cancelling always resets the not-prompt setting for this type to false, so a
                // tick given before cancelling does not stay in effect.
                mCommonService.SetNotPromptConfirmBox( ( ConfirmBoxNotPromptType )viewData.NotPromptType, false );
                Close();
                Action action = ( Action )args[ 2 ];
                if( action.IsNotNull() )
                {
                    action();
                }
            } ).Filter( ( UIVisualElement catcher ) =>
            {
                return catcher.ElementName == "CancelBtn"; 
            } );

            UIEvent.onClick.AddHandler( ( UIVisualElement catcher, PointerEventData eventData ) =>
            {
                // Flips the stored flag and then rereads it into the view data. If the type has no
                // entry in the map, for example before the enter-game event, the set is ignored
                // and the check reads false.
                mCommonService.SetNotPromptConfirmBox( ( ConfirmBoxNotPromptType )viewData.NotPromptType, !( bool )viewData.NotPrompt );
                viewData.NotPrompt.Value = mCommonService.IsNotPromptConfirmBox( ( ConfirmBoxNotPromptType )viewData.NotPromptType );
            } ).Filter( ( UIVisualElement catcher ) =>
            {
                return catcher.ElementName == "NotPromptPanel"; 
            } );
        }
		
        protected override void DoUnload()
        {

        }
	}
}
