/*
 * Observable view data for an equipment entry: a name, a quality and an item-grid icon. Init
 * starts the name empty and the quality at WHITE, and creates the icon as nested view data.
 */
namespace Assets.Src.SG.M.MDrawEquip.View
{
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;

internal class DrawEquipQualityViewData : ViewData
{
    public DrawEquipQualityViewData()
    {
    }

    #region 绑定数据

    public ObsVal<string> Name { get; private set; }

    public ObsVal<Quality> EquipQuality { get; private set; }

    public ItemGridViewData Icon { get; private set; }

    #endregion 绑定数据

    #region ViewData 重写

    protected override void Init()
    {
        Name = this.NewVal<string>(string.Empty);
        EquipQuality = this.NewVal<Quality>(Quality.WHITE);
        Icon = this.NewData<ItemGridViewData>();
    }

    #endregion ViewData 重写
}



}
