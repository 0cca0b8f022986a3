/*
 * Turns a world place chosen for marking into a saved mark. OnViewLoaded fills the shared
 * MarkInfoViewData from the view arguments, and the bound panel shows it. Mark then copies the
 * view data into a new MarkInfo, passes it to the friend service and closes the view.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MFriend;
    using Assets.Src.SG.M.MFriend.Domain;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.IOC.Injection;

    class MarkInfoPresenter : Presenter
    {
        [Inject(false)]
        private MarkInfoViewData mMarkInfoViewData;

        [Inject(false)]
        private FriendService mFriendService;

        public MarkInfoPresenter()
        {
        }

        public override void OnViewLoaded(object[] args)
        {
            // Expects args in the order Place, int head, long player ID. The unboxing casts throw
            // if any element has a different type.
            mMarkInfoViewData.UpdateMarkInfo((Place)args[0], (int)args[1], (long)args[2]);
        }

        public void Mark()
        {
            MarkInfo markInfo = new MarkInfo();
            markInfo.SetName(mMarkInfoViewData.Name);
            markInfo.SetPlayerHead(mMarkInfoViewData.PlayerHead);
            markInfo.SetPlayerID(mMarkInfoViewData.PlayerID);
            markInfo.SetImgName(mMarkInfoViewData.ImgName);
            markInfo.SetLevel(mMarkInfoViewData.Level);
            markInfo.UpdatePos(mMarkInfoViewData.Position);
            markInfo.SelectEnemy(mMarkInfoViewData.SelectEnemyMark);
            markInfo.SelectMine(mMarkInfoViewData.SelectMineMark);
            markInfo.SelectFriend(mMarkInfoViewData.SelectFriendMark);

            // The three selection flags are not set by this presenter. They carry whatever the
            // view data holds, which is false after Init.
            mFriendService.AddMark(markInfo);
            
            CloseView();
        }
    }
}
