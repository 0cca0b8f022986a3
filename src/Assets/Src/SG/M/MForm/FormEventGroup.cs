/*
 * Declares the formation module's two events, one carrying a FormPoint and one carrying a Form,
 * both created through InitEvent in the constructor.
 */
using Assets.Src.Core.Framework;
using FF.Event;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MForm{
    class FormEventGroup:EventGroup{
		public readonly Event<FormPoint> onPointChanged;
		public readonly Event<Form> onFormChanged;

		public FormEventGroup(){
			InitEvent (out onPointChanged);
			InitEvent (out onFormChanged);
		}
	}
}
