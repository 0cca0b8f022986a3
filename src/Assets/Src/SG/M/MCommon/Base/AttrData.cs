/*
 * Defines the contract for one displayable attribute: subclasses supply a name, an icon name, the
 * attribute and format kinds, and text built from values that an AttrProvider reports.
 */
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.System;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Base
{
    public abstract class AttrData
    {
        public abstract String GetIconName(AttrProvider provider);

        public abstract String Name
        {
            get;
        }

        public abstract AttrType AttrType
        {
            get;
        }

        public abstract AttrFormatType FormatType
        {
            get;
        }

        public abstract String GetContent(AttrProvider provider);
    }
}
