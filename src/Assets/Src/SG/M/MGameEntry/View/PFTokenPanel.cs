/*
 * Binds the login button's visibility through BindUnActive on Logined, and binds the login text to
 * NoLoginText.
 */
using Assets.Src.SG.M.MGameEntry.View;
using UnityEngine;
using UnityEngine.UI;

class PFTokenPanel : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Button m_loginButton;
    [UnityEngine.SerializeField]
    Text m_loginText;

    public void BindData(PFTokenViewData data)
    {
        m_loginButton.BindUnActive(data.Logined);
        m_loginText.BindText(data.NoLoginText);
    }
}
