/*
 * Scene helpers: GameObject factories that reset position and scale and add up to two components,
 * UI variants that first give the object a RectTransform and CanvasRenderer, a screen-size lookup
 * and a 2D angle function.
 */
using FF.Common;
using UnityEngine;
using UnityEngine.UI;

public static class VisualUtils
{
    /// <summary>
    /// 获取屏幕尺寸，以参考分辨率为准.
    /// </summary>
    public static Vector2 GetScreenSize()
    {
        // Needs an object named exactly "Canvas" that carries a CanvasScaler, and returns that
        // scaler's reference resolution, not the device's pixel size.
        return GameObject.Find("Canvas").GetComponent<CanvasScaler>().referenceResolution;
    }

    /// <summary>
    /// Declared as an extension on string, so "Panel".NewObj() also works.
    /// </summary>
    public static GameObject NewObj(this string name)
    {
        GameObject obj = new GameObject(name);
        obj.ResetPosition(Space.Self).ResetScale();
        return obj;
    }

    public static GameObject NewObj<TComponent>(string name = null)
        where TComponent : Component
    {
        GameObject obj = NewObj(name);
        obj.AddComponent<TComponent>();
        return obj;
    }

    public static GameObject NewObj<TComponent1, TComponent2>(string name = null)
        where TComponent1 : Component
        where TComponent2 : Component
    {
        GameObject _obj = NewObj<TComponent1>(name);
        _obj.AddComponent<TComponent2>();
        return _obj;
    }

    public static GameObject NewUIObj(string name = null)
    {
        GameObject obj = NewObj(name);
        GameObject.Destroy(obj.transform);   //  删除默认的transform,改为RectTransform

        // Adding a RectTransform replaces the object's Transform, so position and scale are reset
        // again on the new component.
        obj.AddComponent<RectTransform>();
        obj.AddComponent<CanvasRenderer>();
        obj.ResetPosition(Space.Self).ResetScale();
        return obj;
    }

    public static GameObject NewUIObj<TComponent>(string name = null)
        where TComponent : Component
    {
        GameObject _result = NewUIObj(name);
        _result.AddComponent<TComponent>();
        return _result;
    }

    public static GameObject NewUIObj<TComponent1, TComponent2>(string name = null)
        where TComponent1 : Component
        where TComponent2 : Component
    {
        GameObject _result = NewUIObj<TComponent1>(name);
        _result.AddComponent<TComponent2>();
        return _result;
    }

    /// <summary>
    /// 获取二个格头图角度
    /// </summary>
    public static float Angle2D(Vector2 from, Vector2 to)
    {
        Vector2 _dir = to - from;
        // Returns degrees counterclockwise from the +x axis, in (-180, 180]: from (0,0) to (0,1)
        // gives 90, and to (-1,0) gives 180.
        return Mathf.Atan2(_dir.y, _dir.x) * 180 / Mathf.PI;
    }
}
