/*
 * Sorts list-item guide flags into reading order by world position: a higher y comes first, and at
 * equal y the smaller x comes first.
 */
using FF.Event;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class ListItemGuideUIFlag : GuideUIFlag
{
    protected override int Comparer(GuideUIFlag a, GuideUIFlag b)
    {
        RectTransform r1 = a.GetRectTrans();
        RectTransform r2 = b.GetRectTrans();
        // Example: a at y=5 and b at y=3 gives vec.y=2, so the comparer returns -1 and a precedes
        // b.
        Vector3 vec = r1.position - r2.position;
        if (vec.y > 0)
        {
            return -1;
        }
        else if (vec.y < 0)
        {
            return 1;
        }
        else if (vec.x > 0)
        {
            return 1;
        }
        else if (vec.x < 0)
        {
            return -1;
        }
        return 0;
    }
}
