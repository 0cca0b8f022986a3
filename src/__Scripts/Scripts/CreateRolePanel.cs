/*
 * Unity component on the create-role panel prefab. It binds the title and name input to the view
 * data and, each time ShowGender fires, tweens the gender images so the chosen one stands out.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Src.SG.Server.Enum;

class CreateRolePanel : MonoBehaviour{

    [SerializeField]
    Text title;

    [SerializeField]
    InputField nameInput;

    [SerializeField]
    Text desc;

    /// <summary>
    /// genderList and spriteList are parallel: a gender's index in genderList selects its image in
    /// spriteList, so both lists must hold entries in the same order.
    /// </summary>
    [SerializeField]
    List<Gender> genderList;

    [SerializeField]
    List<Image> spriteList;

    [SerializeField]
    List<Vector2> endPosList;

    [SerializeField]
    float endScale = 0.8f;

    [SerializeField]
    Color endColor = new Color(0.6f, 0.6f, 0.6f, 1f);

    float duration = 0.2f;

    public void BindData(Assets.Src.SG.M.MCreateRole.CreateRoleViewData vd){
        title.BindText(vd.Title);
        nameInput.BindText(vd.Name, true);
        desc.text = CommonExtensions.GetLan("CREATE_ROLE_VIEW_DESC");

        vd.ShowGender.OnTrigger.AddHandler((source, gender)=>ShowTween(gender));
    }

    void ShowTween(Assets.Src.SG.Server.Enum.Gender gender){
        // The gender passed in must be present in genderList, because its index is used directly
        // to pick the highlighted image.
        int selectIndex = genderList.IndexOf(gender);
        const Ease eve = Ease.InOutQuart;
        // Every image except the selected one is moved to the bottom and, over 0.2 s, scaled to
        // endScale (0.8) and tinted to endColor.
        spriteList.Stream().Filter((Image sprite)=>sprite != spriteList[selectIndex]).ForEach((Image sprite)=>{
            sprite.gameObject.ToBottom();
            sprite.transform.DOScale(endScale, duration).SetEase(eve);
            sprite.DOColor(endColor, duration).SetEase(eve);
        });

        // The selected image tweens back to scale 1 and white with the same ease and duration, so
        // it stands in front of the dimmed ones.
        spriteList[selectIndex].transform.DOScale(1f, duration).SetEase(eve);
        spriteList[selectIndex].DOColor(Color.white, duration).SetEase(eve);
    }
}
