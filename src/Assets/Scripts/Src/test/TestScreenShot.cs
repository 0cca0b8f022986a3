/*
 * When the button is clicked, captures the screen area covered by this object's RectTransform at
 * the end of a frame, and shows the capture as a new Image child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

public class TestScreenShot : MonoBehaviour
{
    private bool needScreenShot = false;
    private void OnGUI()
    {
        if(GUI.Button(new Rect(0, 0, 100, 50), "截屏"))
        {
            needScreenShot = true;
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Debug.Log("-------------------");
    }

    IEnumerator Start()
    {
        //在OnGUI中使用ReadPixels会出错, 需要在帧结束后调用
        //并且得到的图片是带UI和摄像机图片的合并图片
        while (true)
        {
            // The flag is checked once per frame after rendering has finished, so a click in OnGUI
            // is handled at the following end of frame.
            yield return new WaitForEndOfFrame();
            if (needScreenShot)
            {
                needScreenShot = false;

                RectTransform trans = this.gameObject.GetRectTrans();
                Vector3[] corners = new Vector3[4];
                trans.GetWorldCorners(corners);
                // Corner 0 is the bottom-left and corner 2 the top-right, which gives the
                // rectangle's origin and size.
                Rect rect = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
                Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
                // Copies pixels from the active render target into the texture at 0,0; Apply then
                // uploads them so the sprite shows them.
                texture.ReadPixels(rect, 0, 0, false);
                texture.Apply();
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                Image image = VisualUtils.NewUIObj<Image>("sss").AddTo(this.gameObject).GetComponent<Image>();
                image.sprite = sprite;
                image.SetNativeSize();

                // Replaces the native size that was just set with a fixed size of 720 by 1280.
                image.gameObject.GetRectTrans().sizeDelta = new Vector2(720, 1280);
            }
        }
    }
}
