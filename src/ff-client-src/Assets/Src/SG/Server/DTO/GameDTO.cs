/*
 * Aggregate contract with forty fields numbered 1 to 40 in declaration order with no gaps. Every
 * field is either a nested DTO or a list, covering player, power, resources, goods, buildings,
 * soldiers, generals, forms, quests, campaigns, activities, gifts and payment state. Several of
 * the nested types seen elsewhere, such as FormOwnerDTO, GainListDTO, GoodsListDTO and
 * GameSetupListDTO, hang off this one object. None of the fields is assigned in the constructor,
 * so any field the sender leaves out stays null.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
	[Serializable]
	[ProtoExContract(10010400)]
	public class GameDTO : Assets.Src.SG.System.DTO
	{
		[ProtoExField(1)]
		public PlayerDTO player;
		

		[ProtoExField(2)]
		public PlayerPowerDTO playerPower;
		

		[ProtoExField(3)]
		public OfficeDTO office;
		

		[ProtoExField(4)]
		public ExploitDTO exploit;
		

		[ProtoExField(5)]
		public VipDTO vipDTO;
		

		[ProtoExField(6)]
		public ResourcesListDTO resourcesList;
		

		[ProtoExField(7)]
		public GoodsListDTO goodsList;
		

		[ProtoExField(8)]
		public BuildingListDTO buildingList;
		

		[ProtoExField(9)]
		public BuildingAutoSettingsDTO buildingAutoUpgradeSettings;
		

		[ProtoExField(10)]
		public ProducerListDTO producerList;
		

		[ProtoExField(11)]
		public SoldierListDTO soldierList;
		

		/// <summary>
		/// A list of GeneralDTO objects, each of which carries its own skills list.
		/// </summary>
		[ProtoExField(12)]
		public List<GeneralDTO> generals;
		

		[ProtoExField(13)]
		public GeneralTreasureDTO generalTreasure;
		

		[ProtoExField(14)]
		public ArmStoreListDTO armStoreList;
		

		[ProtoExField(15)]
		public EquipListDTO equipList;
		

		[ProtoExField(16)]
		public FormOwnerDTO formOwner;
		

		[ProtoExField(17)]
		public List<CapacityItemDTO> capacityItems;
		

		[ProtoExField(18)]
		public PositionDTO location;
		

		[ProtoExField(19)]
		public List<HomelandDTO> homelands;
		

		[ProtoExField(20)]
		public QuestListDTO questList;
		

		/// <summary>
		/// stationList and beRobbedList reuse QuestListDTO, so these two and questList share one
		/// shape and differ only in their field numbers, 20, 21 and 22.
		/// </summary>
		[ProtoExField(21)]
		public QuestListDTO stationList;
		

		[ProtoExField(22)]
		public QuestListDTO beRobbedList;
		

		/// <summary>
		/// One of only two fields whose list elements are plain ints; payPlanIDs at field 39 is the
		/// other.
		/// </summary>
		[ProtoExField(23)]
		public List<int> beRaidCapitals;
		

		[ProtoExField(24)]
		public LegionMemberInfoDTO legionMember;
		

		[ProtoExField(25)]
		public List<CampaignDTO> campaignList;
		

		[ProtoExField(26)]
		public MissionPackListDTO missionPackList;
		

		[ProtoExField(27)]
		public RoleSkillListDTO roleSKillList;
		

		[ProtoExField(28)]
		public TreasureBoxListDTO treasureList;
		

		[ProtoExField(29)]
		public GainListDTO gainList;
		

		[ProtoExField(30)]
		public List<TimeAwardDTO> timeAwardList;
		

		[ProtoExField(31)]
		public List<ImperialAwardDTO> imperialAwardList;
		

		[ProtoExField(32)]
		public DailyLoginDTO dailyLogin;
		

		[ProtoExField(33)]
		public GameSetupListDTO setupList;
		

		[ProtoExField(34)]
		public DBPairListDTO clientDB;
		

		[ProtoExField(35)]
		public ActivityListDTO activityListDTO;
		

		[ProtoExField(36)]
		public ActivitySwitchListDTO activitySwitchList;
		

		/// <summary>
		/// A list of GiftListDTO groups, each of which holds its own nested GiftDTO list, so gifts
		/// are two levels deep.
		/// </summary>
		[ProtoExField(37)]
		public List<GiftListDTO> giftList;
		

		[ProtoExField(38)]
		public PayPlanListDTO payPlanList;
		

		[ProtoExField(39)]
		public List<int> payPlanIDs;
		

		[ProtoExField(40)]
		public PaidBackDTO paidBack;
		

		public GameDTO() : base()
		{
		}

		int Assets.Src.SG.System.DTO.DTOID
		{
			get { return GameDTO._DTOID_; }
		}

		public static int _DTOID_
		{
			get { return 10010400; }
		}
	}
}
