public enum BEParamValueKey
{
    SKILL_R_POS,//我方技能中心点
    SKILL_T_POS,//敌方技能中心点
    SKILL_R_FC_POS,//我方技能正面点
    SKILL_T_FC_POS,//敌方技能正面点
    SKILL_R_BC_POS,//我方技能背面点
    SKILL_T_BC_POS,//敌方技能背面点
} 
