/*
 * BindData accepts the curtain's view data but binds nothing.
 */
using Assets.Src.SG.M.MCommon.BlackCurtain;
using UnityEngine;

class BlackCurtainPanel : MonoBehaviour
{
    public void BindData(BlackCurtainViewData vd)
    {
    }
}
