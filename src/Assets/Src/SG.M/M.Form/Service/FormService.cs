/*
 * Keeps the client's formation state: a dictionary of formation slots built once at start and a
 * list of formations built after boot, both later changed by server pushes. DoStart builds the
 * slots, registers the push handlers, and defers InitForm until boot finishes. InitForm opens the
 * slots listed in the startup data, then creates one Form per form model and fills each from the
 * server's form data. Form fighters are bound to slots through GetPoint, so the slots must exist
 * before any form data is applied. Embattle sends a layout to the server as a job and shows a
 * prompt on success.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MProduction;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MForm
{
    class FormService : PushReceiverService
    {
        [Inject(false)]
        private ItemService mItemService;
        [Inject(false)]
        private Assets.Src.SG.M.MFighter.FighterService mFighterService;
        [Inject(false)]
        private GameDTOHolder gameDTOHolder;
        [Inject(false)]
        private FormRemoteService mFormRemoteService;
        [Inject(false)]
        private SystemEventGroup mSEG;
        [Inject(false)]
        private TroopEventGroup mTEG;
        [Inject(false)]
        private SGViewFacade mViewFacade;

        /// <summary>
        /// Keyed by slot index; GetPoint uses the Dictionary indexer and so throws
        /// KeyNotFoundException for an index that has no slot.
        /// </summary>
        private IDictionary<FormIndex, FormPoint> mFormPoints;
        /// <summary>
        /// Assigned only in InitForm, so the GetForm methods and form pushes depend on boot having
        /// finished.
        /// </summary>
        private IList<Form> mForms;

        public ICollection<FormPoint> Points
        {
            get { return this.mFormPoints.Values; }
        }

        public FormPoint GetPoint(FormIndex index)
        {
            return this.mFormPoints[index];
        }

        public Form GetForm(FormType type)
        {
            // Returns the first form whose type matches; GetForms returns every match.
            return this.mForms.Stream().Filter(i =>
            {
                return i.FormType == type;
            }).GetFirst().Value;
        }

        public Form GetForm(int itemID)
        {
            return this.mForms.Stream().Filter(i =>
            {
                return i.ItemID == itemID;
            }).GetFirst().Value;
        }

        public IList<Form> GetForms(FormType type)
        {
            return this.mForms.Stream().Filter(i =>
            {
                return i.FormType == type;
            }).ToList();
        }

        public void Embattle(Assets.Src.SG.M.MForm.Domain.FormInfo info)
        {
            CommonExtensions.RunAsJob(this.DoEmbattle(info));
        }

        /// <summary>
        /// Yields on the remote call until it completes; on failure nothing is shown here.
        /// </summary>
        private IEnumerator<Yieldable> DoEmbattle(Assets.Src.SG.M.MForm.Domain.FormInfo info)
        {
            var result = this.mFormRemoteService.Embattled(info.ItemID, FormUtils.FormInfoToDTO(info));
            yield return result;
            if (result.Succeed)
            {
                mViewFacade.OpenPrompt("TROOP_FORM_SET_SUCC".GetLan());
            }
        }

        private Form CreateForm(FormDTO dto)
        {
            // The form model is looked up by item id, and the new form is passed on so UpdateForm
            // does not search mForms for it.
            var model = this.mItemService.GetItemModel<FormModel>(dto.itemID);
            var f = new Form(model);
            this.UpdateForm(dto, f);
            return f;
        }

        private FormFighter CreateFormFighter(FormIndexDTO dto)
        {
            var fighter = this.mFighterService.GetFighter(dto.fighter);
            var index = (FormIndex)dto.index;
            // Binds the fighter to its slot through GetPoint, which requires the index to exist in
            // mFormPoints.
            var ff = new FormFighter(fighter, this.GetPoint(index));
            ff.Inner.UpdateNum(dto.number);
            return ff;
        }

        /// <summary>
        /// Same as the private overload, but takes the fighter id from itemID and also applies the
        /// star value.
        /// </summary>
        public FormFighter CreateFormFighter(FighterThumbDTO dto)
        {
            var fighter = this.mFighterService.GetFighter(dto.itemID);
            var index = (FormIndex)dto.index;
            var ff = new FormFighter(fighter, this.GetPoint(index));
            ff.Inner.UpdateNum(dto.number);
            ff.Inner.UpdateStar(dto.star);
            return ff;
        }

        public OtherTroopThumb CreateOtherTroopThumb(TroopsThumbDTO dto)
        {
            var thumb = new OtherTroopThumb();
            thumb.Update(dto);
            // Adds one OtherFormFighter to the thumb for each entry in the DTO's form indexes, in
            // list order.
            dto.form.indexes.Stream().
                Map(fighterDTO => CreateOtherFormFighter(fighterDTO)).
                ForEach(fighter => thumb.AddFormFighter(fighter));
            return thumb;
        }

        public OtherFormFighter CreateOtherFormFighter(FighterThumbDTO dto)
        {
            return new OtherFormFighter(this.mItemService.GetItemModel<FighterModel>(dto.itemID), dto);
        }

        private void UpdateForm(FormDTO dto, Form form = null)
        {
            // Without an explicit form, the form is found by the DTO's item id.
            form = form ?? this.GetForm(dto.itemID);
            form.SupplierIDs = dto.suppliers;
            // Suppliers and fighters are replaced as a whole rather than merged.
            form.ClearFighters();
            dto.indexes.Stream().ForEach(i =>
            {
                form.AddFighter(this.CreateFormFighter(i));
            });

            // Fires for every form update, including each form applied during InitForm.
            this.mTEG.onEmbattledSucc.Trigger();
        }

        private void UpdatePoint(FormPointDTO dto, FormPoint point = null)
        {
            var index = (FormIndex)dto.index;
            point = point ?? this.GetPoint(index);
            // Only opening is applied here; the rest of the DTO is not read beyond its index.
            point.Inner.Open();
        }

        private void OnPushFormDTO(FormDTO dto)
        {
            this.UpdateForm(dto);
        }

        private void OnPushFormPointDTO(FormPointDTO dto)
        {
            this.UpdatePoint(dto);
        }

        protected override IEnumerator<Yieldable> DoStart()
        {
            this.mFormPoints = new Dictionary<FormIndex, FormPoint>();
            // Slot models are sorted by ascending IndexValue before insertion; Dictionary.Add
            // throws if two models share an index.
            this.mItemService.GetItemModels<FormPointModel>(SGItemType.FORM_POINT).Stream().
                Sort((a, b) => {
                    return a.IndexValue - b.IndexValue;
                }).
                Map(i => new FormPoint(i)).
                ForEach(i => this.mFormPoints.Add(i.Index, i));

            this.AddOnPush<FormDTO>(this.OnPushFormDTO);
            this.AddOnPush<FormPointDTO>(this.OnPushFormPointDTO);

            // Form initialisation runs as a job once the boot-finish event fires.
            this.mSEG.onBootFinish.AddHandler(() =>
            {
                CommonExtensions.RunAsJob(this.InitForm());
            });
            yield break;
        }

        protected override void DoStop()

        { }

        private IEnumerator<Yieldable> InitForm()
        {
            yield return Jobs.Transfer("ASSISTANT");
            var dto = this.gameDTOHolder.GameDTO;
            var fo = dto.formOwner;
            // With no form owner in the game data the method warns and stops, leaving mForms
            // unassigned.
            if(fo.IsNull())
            {
                this.Warn("阵型初始化失败!!");
                yield break;
            }
            // Slots are opened before the forms are built, because form fighters look up their
            // slots.
            fo.points.Stream().ForEach(i =>
            {
                this.UpdatePoint(i);
            });
            this.mForms = this.mItemService.GetItemModels<FormModel>(SGItemType.FORM).Stream().Map(i => new Form(i)).ToList();
            fo.forms.Stream().ForEach(i =>
            {
                this.UpdateForm(i);
            });
            yield return Jobs.TransferEnd();
        }
    }
}
