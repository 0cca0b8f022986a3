using System;
namespace Assets.Src.SG.Server.Enum
{
    // SGViewFacade.OpenCapital(mark) opens CAPITAL's tab mark - 1: LUOYANG, XUCHANG, CHENGDU, JIANYE (CapitalPresenter.SelectTab)
    public enum CapitalMark
    {
        LUOYANG = 1,
        XUCHANG = 2,
        CHENGDU = 3,
        JIANYE = 4,
    }
}
