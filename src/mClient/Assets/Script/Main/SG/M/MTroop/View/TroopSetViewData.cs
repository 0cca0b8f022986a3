/*
 * Holds the observable state for the troop setup screen: mode flags, button visibility switches,
 * localized button labels and the nested formation data in TroopForm. Init creates every value
 * through NewVal or NewData with its starting value. Calling UpdateTroopSetInfo with a form then
 * sets the mode flags and some visibility switches from the form's FormType. It also passes the
 * target, form and points on to TroopForm, and picks the escort button label.
 */
using System;
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopSetViewData : ViewData
    {
        public TroopSetViewData ()
        {
        }
        
        /// <summary>
        /// Each property is created here rather than at declaration, and its setter is private, so
        /// these values are the only instances the class hands out.
        /// </summary>
        protected override void Init ()
        {
            TroopForm = NewData<TroopFormViewData> ();
            
            // All mode flags start false, so a view bound before UpdateTroopSetInfo runs shows no
            // mode as active.
            IsBattleForm = NewVal<bool> (false);
            IsMopUpForm = NewVal<bool> (false);
            IsMainCityForm = NewVal<bool> (false);
            IsTemplateForm = NewVal<bool> (false);
            IsColiseumForm = NewVal<bool> (false);
            IsEscortForm = NewVal<bool> (false);
            
            // Only ShowUseFormBtn and ShowEquipBtn are changed later by UpdateTroopSetInfo. The
            // max power, change and join switches keep these starting values unless something
            // outside this class sets them.
            ShowMaxPowerBtn = NewVal<bool> (true);
            ShowUseFormBtn = NewVal<bool> (false);
            ShowEquipBtn = NewVal<bool> (false);
            ShowChangeBtn = NewVal<bool> (false);
            ShowJoinBtn = NewVal<bool> (false);
            
            
            // Each label is looked up once by key through GetLan when the data is created.
            UseFormBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_USE_FORM_BTN_TEXT"));
            EquipBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_EQUIP_BTN_TEXT"));
            BattleBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_BATTLE_BTN_TEXT"));
            TemplateFormBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_TEMPLATE_FORM_BTN_TEXT"));
            MainCityFormBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_MAIN_CITY_FORM_BTN_TEXT"));
            MaxPowerBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_MAX_POWER_BTN_TEXT"));
            ColiseumBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_COLISEUM_BTN_TEXT"));
            // The escort label has no fixed key: it stays empty until UpdateTroopSetInfo sees one
            // of the escort form types.
            EscortBtnText = NewVal<string> (string.Empty);
            MaxDeadWeightBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_MAX_DEAD_WEIGHT_BTN_TEXT"));
            MopUpBtnText = NewVal<string> (CommonExtensions.GetLan ("TROOP_MOP_UP_BTN_TEXT"));   
            ChangeBtnText = NewVal<string> (CommonExtensions.GetLan ("CAPITAL_WAR_FORM_VIEW_CHANGE_BTN_TEXT"));   
            JoinBtnText = NewVal<string> (CommonExtensions.GetLan ("CAPITAL_WAR_FORM_VIEW_JOIN_BTN_TEXT"));   
        }
        
        public TroopFormViewData TroopForm { get; private set; }
        
        public ObsVal<bool> IsBattleForm { get; private set; }
        
        public ObsVal<bool> IsMopUpForm { get; private set; }
        
        public ObsVal<bool> IsMainCityForm { get; private set; }
        
        public ObsVal<bool> IsTemplateForm { get; private set; }
        
        public ObsVal<bool> IsColiseumForm { get; private set; }
        
        public ObsVal<bool> IsEscortForm { get; private set; }
        
        public ObsVal<bool> ShowJoinBtn { get; private set; }
        
        public ObsVal<bool> ShowChangeBtn { get; private set; }

        public ObsVal<bool> ShowMaxPowerBtn { get; private set; }    
        
        public ObsVal<bool> ShowUseFormBtn { get; private set; }  
        
        public ObsVal<bool> ShowEquipBtn { get; private set; }   

        public ObsVal<string> UseFormBtnText { get; private set; }  
        
        public ObsVal<string> EquipBtnText { get; private set; }
        
        public ObsVal<string> BattleBtnText { get; private set; }   
        
        public ObsVal<string> TemplateFormBtnText { get; private set; }  
        
        public ObsVal<string> MainCityFormBtnText { get; private set; }
        
        public ObsVal<string> MaxPowerBtnText { get; private set; }
        
        public ObsVal<string> ColiseumBtnText { get; private set; }  
        
        public ObsVal<string> EscortBtnText { get; private set; }     
        
        public ObsVal<string> MaxDeadWeightBtnText { get; private set; }         
        
        public ObsVal<string> MopUpBtnText { get; private set; }         
        
        public ObsVal<string> ChangeBtnText { get; private set; }

        public ObsVal<string> JoinBtnText { get; private set; }
        
        /// <summary>
        /// Sets the flags first, then updates TroopForm, then the escort label. isMopUp only
        /// matters for BATTLE and JOBS forms.
        /// </summary>
        public    void    UpdateTroopSetInfo(MForm.Domain.TroopTarget target, MForm.Domain.Form form, global::System.Collections.Generic.ICollection<MForm.Domain.FormPoint> points, bool isMopUp = false)
        {
            // JOBS counts as a battle form here. With isMopUp true, a BATTLE form gives
            // IsBattleForm false and IsMopUpForm true, while a JOBS form gives false for both.
            IsBattleForm.Value = (form.FormType == SG.Server.Enum.FormType.BATTLE || form.FormType == SG.Server.Enum.FormType.JOBS) && !isMopUp;
            // Mop-up mode exists only for BATTLE forms; any other type clears it whatever isMopUp
            // says.
            IsMopUpForm.Value = form.FormType == SG.Server.Enum.FormType.BATTLE ? isMopUp : false;
            IsMainCityForm.Value = form.FormType == SG.Server.Enum.FormType.MAIN_CITY;
            IsTemplateForm.Value = form.FormType == SG.Server.Enum.FormType.TEMPLATE;
            IsColiseumForm.Value = form.FormType == SG.Server.Enum.FormType.ARENA;
            // Three form types share the escort flag; the label chosen below tells them apart.
            IsEscortForm.Value = form.FormType.IsIn (SG.Server.Enum.FormType.ESCORT, SG.Server.Enum.FormType.ESCORT_ROB, SG.Server.Enum.FormType.ESCORT_OTHERS);
            // TEMPLATE and ARENA hide the use-form button, while only TEMPLATE hides the equip
            // button below.
            ShowUseFormBtn.Value = form.FormType != SG.Server.Enum.FormType.TEMPLATE && form.FormType != SG.Server.Enum.FormType.ARENA;
            ShowEquipBtn.Value = form.FormType != SG.Server.Enum.FormType.TEMPLATE;
            
            TroopForm.UpdateFormInfo(target, form, points);
            // This tests the escort flag just set above. For a non-escort form the label is not
            // reset and keeps whatever it held before.
            if (IsEscortForm)
            {
                if (form.FormType == SG.Server.Enum.FormType.ESCORT)
                {
                    // ESCORT, ESCORT_ROB and ESCORT_OTHERS each map to their own label key.
                    EscortBtnText.Value = CommonExtensions.GetLan ("ESCORT_BTN");
                }else if (form.FormType == SG.Server.Enum.FormType.ESCORT_ROB)
                { 
                    EscortBtnText.Value = CommonExtensions.GetLan ("ESCORT_ROB_BTN");
                }else if (form.FormType == SG.Server.Enum.FormType.ESCORT_OTHERS)
                { 
                    EscortBtnText.Value = CommonExtensions.GetLan ("ESCORT_HELP_BTN");
                }
            }
        }
    }
}
