/*
 * Makes obsList hold the same items as list by editing it in place rather than replacing it.
 */
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.Core.Common
{
    static class ObsListUtil
    {
        public static void RefreshObsList<T>(ObsList<T> obsList, IList<T> list)
        {
            // Positions obsList already has are overwritten and the rest are appended. For
            // example, obsList [a,b,c] and list [x,y] give [x,y,c] here, and the loop below then
            // drops c.
            for(int i = 0; i<list.Count; ++i)
            {
                if(obsList.Count <= i)
                    obsList.Add(list[i]);
                else
                    obsList[i] = list[i];
            }
            while (obsList.Count > list.Count)
            {
                obsList.RemoveAt(obsList.Count - 1);
            }
        }
    }
}
