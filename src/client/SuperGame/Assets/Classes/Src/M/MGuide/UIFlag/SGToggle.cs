using UnityEngine.UI;

/// <summary>
/// 标签栏里的开关: 记下自己在同级标签中的序号(TableGuideUIFlag 按序号区分各个标签)
/// </summary>
public class SGToggle : Toggle
{
    /// <summary>
    /// 在同级标签中的序号, 启用前为 -1
    /// </summary>
    public int index = -1;

    protected override void OnEnable()
    {
        base.OnEnable();
        index = transform.GetSiblingIndex();
    }
}
