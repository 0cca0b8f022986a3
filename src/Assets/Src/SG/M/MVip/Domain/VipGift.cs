/*
 * Wraps one VIP gift's configuration model for display. It exposes the gift's VIP level and a
 * localized title built from that level. It also turns the privilege description text and the
 * privilege value text into per-line lists. Buyed is a plain settable flag that this class never
 * changes itself.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MVip.Domain
{
    /// <summary>
    /// vip礼包实体
    /// </summary>
    class VipGift : BasicItem<VipGiftModel>
    {
        private IList<string> privilegeDescList;
        private IList<string> privilegeValueList;

        public VipGift(VipGiftModel model) : base(model) { }

        public override long ID
        {
            get { return ItemID; }
        }

        public bool Buyed { get; set; }

        public int VipLevel
        {
            get { return Model.VipLevel; }
        }

        public string Title
        {
            get
            {
                // Passes the VIP level to Formatx on the VIP_PRIVILEGE_TITLE language text.
                return CommonExtensions.GetLan("VIP_PRIVILEGE_TITLE").Formatx(Model.VipLevel);
            }
        }

        public IList<string> PrivilegeDescList
        {
            get
            {
                // The text is split on '\n' on first read and cached in the field. The split runs
                // again whenever the cached list is blank.
                if (privilegeDescList.IsBlank())
                {
                    privilegeDescList = Model.VipPrivilegeDesc.Split('\n').Stream().ToList();
                }
                return privilegeDescList;
            }
        }

        public IList<string> PrivilegeValueList
        {
            get
            {
                // This uses the same lazy split as the description list. The two lists are parsed
                // independently, so their lengths match only if the two model texts have the same
                // number of lines.
                if (privilegeValueList.IsBlank())
                {
                    privilegeValueList = Model.VipValueDesc.Split('\n').Stream().ToList();
                }
                return privilegeValueList;
            }
        }
    }
}
