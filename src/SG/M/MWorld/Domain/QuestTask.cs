/*
 * A troop's quest on the world map: its owner, type, state, target place, troop summary and timer.
 * ForDTO is the only way to build one. It combines the server QuestDTO with the model, place,
 * troop and timer, keys the task by player ID and quest ID, and links the timer back to the task
 * through its Data field. State checks, the place label and the speed-up cost are derived from
 * these values each time they are read.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using Assets.Src.Core.Framework.Domain;
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.Server.DTO;
    using Assets.Src.SG.Server.Enum;
    using Assets.Src.SG.System.Domain;

    public class QuestTask : BasicItem<QuestModel>
    {
        /// <summary>
        /// Combines player ID and quest ID in that order. For example, player 8 with quest 3 gives
        /// the key (8, 3).
        /// </summary>
        private UnionKey<long, long> mKey;
        private long mID;
        private long mPlayerID;
        private QuestType mTaskType;
        private QuestState mState;
        private bool mForever;
        private Place mPlace;
        private TroopThumb mTroopThumb;
        private TimeTrigger mTimeTrigger;
        /// <summary>
        /// Timer trigger ID passed into ForDTO and exposed as TimerTrigerID.
        /// </summary>
        private int ttID;
        private bool mStation;  // 是否驻守码头

        private QuestTask(QuestModel model, Place place, TroopThumb troopThumb, TimeTrigger timeTrigger)
            : base(model)
        {
            mPlace = place;
            mTroopThumb = troopThumb;
            mTimeTrigger = timeTrigger;
        }

        public static QuestTask ForDTO(QuestDTO dto, QuestModel model, Place place, TroopThumb troopThumb, TimeTrigger timeTrigger, int ttID)
        {
            QuestTask task = new QuestTask(model, place, troopThumb, timeTrigger);
            task.mID = dto.id;
            task.mPlayerID = dto.playerID;
            task.mKey = UnionKey<long, long>.Create(dto.playerID, dto.id);
            // Type and state arrive as strings and are converted to enums once, here.
            task.mTaskType = dto.taskType.ToEnum<QuestType>();
            task.mState = dto.state.ToEnum<QuestState>();
            task.mForever = dto.forever;
            task.mStation = dto.station;
            // Stores this task in the timer's Data so that code holding the timer can get back to
            // the task. Because of this, timeTrigger must not be null.
            task.mTimeTrigger.Data = task;
            task.ttID = ttID;
            return task;
        }

        public UnionKey<long, long> Key
        {
            get { return mKey; }
        }

        public long PlayerID
        {
            get { return mPlayerID; }
        }

        public QuestType TaskType
        {
            get { return mTaskType; }
        }

        public QuestState TaskState
        {
            get { return mState; }
        }

        public bool IsForevet
        {
            get { return mForever; }
        }

        public Place Place
        {
            get { return mPlace; }
        }

        public string PlaceName
        {
            get
            {
                // Builds a label according to place type. Cities and mines use formatted language
                // entries that include level and coordinates, capitals use their plain name, and
                // any other type gives an empty string.
                if (mPlace.Type == PlaceType.CITY)
                {
                    CityPlace city = (CityPlace)mPlace;
                    return CommonExtensions.GetLan("TROOP_EXECUTE_TASK_CITY_NAME").Formatx(city.Name, city.Level.FormatLevel(), city.Position.Col, city.Position.Row);
                }
                else if (mPlace.Type == PlaceType.MINE)
                {
                    MinePlace mine = (MinePlace)mPlace;
                    // The mine entry receives the level twice, once raw and once formatted, along
                    // with the name and coordinates.
                    return CommonExtensions.GetLan("TROOP_EXECUTE_TASK_MINE_NAME").Formatx(mine.Level, mine.Name, mine.Level.FormatLevel(), mine.Position.Col, mine.Position.Row);
                }
                else if (mPlace.Type == PlaceType.CAPITAL)
                {
                    CapitalPlace capital = (CapitalPlace)mPlace;
                    return capital.Name;
                }
                return string.Empty;
            }
        }

        public bool IsStation
        {
            get { return mStation; }
        }

        public TroopThumb TroopThumb
        {
            get { return mTroopThumb; }
        }

        public bool GeneralIs(int itemID)
        {
            // Returns false when the troop has no general. mTroopThumb itself must be set.
            FormFighter general = mTroopThumb.GetGeneral();
            return general.IsNotNull() && itemID == general.ItemID;
        }

        public TimeTrigger TimeTrigger
        {
            get { return mTimeTrigger; }
        }

        public int TimerTrigerID
        {
            get { return ttID; }
        }

        public long CountSpeedUpCost()
        {
            // Prices the timer's current remaining time with the model's formula, so the cost
            // changes as the timer runs down.
            return Model.CountSpeedUpCost(mTimeTrigger.CurrRemain);
        }

        public bool IsFinish
        {
            // Each state check compares against a single QuestState value, so at most one of these
            // properties is true at a time.
            get { return mState == QuestState.FINISH; }
        }

        public bool IsComeBack
        {
            get { return mState == QuestState.COME_BACK; }
        }

        public bool IsGoto
        {
            get { return mState == QuestState.GO_TO; }
        }

        public bool IsExecute
        {
            get { return mState == QuestState.EXECUTE; }
        }

        public bool IsDone
        {
            get { return mState == QuestState.DONE; }
        }

        public override long ID
        {
            // Returns the server quest ID, not the model's ItemID that the other items in this
            // module return.
            get { return mID; }
        }
    }
}
