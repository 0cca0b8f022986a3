/*
 * Holds the game DTO once it is set and lets a job wait for it: WaitGameDTO yields a condition
 * that is re-checked until SetGameDTO has stored a non-null value.
 */
using FF.Worker;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.System
{
	/// <summary>
	/// 游戏DTO存放类
	/// </summary>
    class GameDTOHolder
    {
		public GameDTOHolder()
		{
		}

        public GameDTO GameDTO
        {
            get;
            private set;
        }

        /// <summary>
        /// 等待直到拿到GameDTO
        /// </summary>
        public Yieldable WaitGameDTO()
        {
            // Passing null to SetGameDTO leaves the wait unfinished.
            return Jobs.Wait(() => GameDTO.IsNotNull());
        }

        public void SetGameDTO(GameDTO dto)
        {
            GameDTO = dto;
        }
    }
}
