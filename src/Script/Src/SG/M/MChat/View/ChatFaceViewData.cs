/*
 * Holds three observable strings for one chat face entry. Init creates them empty, and Update
 * derives all three from a single word.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MChat.View
{
  class ChatFaceViewData : ViewData{
    public ChatFaceViewData():base(){
    }

    protected override void Init(){
      FaceText = NewVal(string.Empty);
      Word     = NewVal(string.Empty);
      FaceIcon = NewVal(string.Empty);
    }

    public ObsVal<string> FaceText{
      get;
      private set;
    }

    public ObsVal<string> Word{
      get;
      private set;
    }

    public ObsVal<string> FaceIcon{
      get;
      private set;
    }

    public void Update(string word) {
      Word.Value     = word;
      FaceIcon.Value = ChatUtil.GetFaceIconName(word);
      // Must follow the FaceIcon assignment, because the formatted text is built from that icon
      // name at a size read from the localization table.
      FaceText.Value = ChatUtil.FormatFace(FaceIcon, (int)Local.Ins["CHAT_VIEW_SELECT_FACE_SIZE"]);
    }
  }
}
