/*
 * Read-only view of one fighter in another player's formation, pairing its FighterModel with the
 * slot, troop counts and star count taken from a FighterThumbDTO.
 */
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MForm.Domain{
	public class OtherFormFighter{
		public OtherFormFighter(FighterModel model,FighterThumbDTO dto){
			Model = model;
		    Index = (FormIndex)dto.index;
			Num = dto.number;
			MaxNum = dto.maxNumber;
			Star = dto.star;
		}

		public FighterModel Model{ get; private set;}

		public FormIndex Index{ get; private set;}

		public int Num{ get; private set; }

		public int MaxNum{ get; private set; }

		public int Star { get; private set; }

		public int ShowStar{
			// For Star of 1 or more, folds stars into a 1 to 5 display range: star 7 gives (6 % 5)
			// + 1 = 2.
			get{ return (Star-1) % 5 + 1; }
		}

		public Quality StarQuality{
			// Each block of five stars raises the Quality by one, starting at enum value 2: star 7
			// gives 6 / 5 + 2 = 3.
			get{ return (Quality)((Star-1) / 5 + 2); }
		}
	}
}
