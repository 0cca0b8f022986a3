// Stand-in for the game's server: how missions advance and what their awards give. A mission's condition follows what
// the player did (the main missions MIS$main_1, then MIS$main_2, the imperial city's level on its upgrade; the activeness mission
// MIS$daily_progress_1 the activeness daily missions' rewards gave; the achievement MIS$player_achi_1 the player's level,
// MIS$achi_progress_1 the achievement points its award gave); reaching its expect finishes it, and the mission is
// pushed with its new state and progress. A reward adds the mission's award (MISSION_AWARDS) to the player's resources
// and pushes them. The day's first entry into the game gives a daily login award time. The online awards
// (TAI$online_n) come in turn, the first ONLINE_AWARD_MS after the role's creation, each next NEXT_ONLINE_AWARD_MS after the
// last is gained, and pay their silver.
using System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace GameServer
{
    public partial class Answers
    {
        private const int MAIN_MISSION_ID = 1082000001;         // MIS$main_1: 将官府升到2级
        private const int NEXT_MAIN_MISSION_ID = 1082000650;    // MIS$main_2: 将官府升到3级
        private const int DAILY_PROGRESS_MISSION_ID = 1082000008; // MIS$daily_progress_1: 活跃度达到10
        private const int PLAYER_ACHI_MISSION_ID = 1082000004;   // MIS$player_achi_1: 角色达到5级
        private const int ACHI_PROGRESS_MISSION_ID = 1082000005; // MIS$achi_progress_1: 成就点达到100
        // A rewarded daily mission's activeness (MIS$daily_1's activenessDesc).
        private const long DAILY_MISSION_ACTIVENESS = 10;
        // { mission itemID, resource, number (a daily mission's: per player level) } as the MIS$ models' awards.
        private static readonly long[][] MISSION_AWARDS =
        {
            new long[] { MAIN_MISSION_ID, (long)ResourcesType.WOOD, 500 },
            new long[] { NEXT_MAIN_MISSION_ID, (long)ResourcesType.WOOD, 1000 },
            new long[] { 1082000002, (long)ResourcesType.SILVER, 100 },
            new long[] { DAILY_PROGRESS_MISSION_ID, (long)ResourcesType.GOLD, 20 },
            new long[] { 1082000003, (long)ResourcesType.GOLD, WEEKLY_AWARD_NUMBER },
            new long[] { PLAYER_ACHI_MISSION_ID, (long)ResourcesType.ACHIEVEMENT, 10 },
            new long[] { ACHI_PROGRESS_MISSION_ID, (long)ResourcesType.GOLD, 50 },
            new long[] { 1082000009, (long)ResourcesType.GOLD, 10 },        // MIS$login_goal_1
            new long[] { 1082000101, (long)ResourcesType.SILVER, 1000 },    // MIS$login_goal_box_1
            new long[] { TIME_LIMITED_MISSION_ID, (long)ResourcesType.GOLD, 20 }, // MIS$time_limited_1
        };

        // The buildings' upgrade moves the main mission.
        private void MissionsOnUpgrade(Session session, int buildingItemID, int level)
        {
            if (buildingItemID == IMPERIAL_CITY_ITEM_ID)
            {
                AdvanceMission(session, MAIN_MISSION_ID, level);
                AdvanceMission(session, NEXT_MAIN_MISSION_ID, level);
                AdvanceMission(session, TIME_LIMITED_MISSION_ID, level);
            }
        }

        // The player's level moves the level achievement.
        private void MissionsOnLevelUp(Session session, int level)
        {
            AdvanceMission(session, PLAYER_ACHI_MISSION_ID, level);
        }

        // A going mission's condition now at current: finished once it reaches its expect; pushed.
        private void AdvanceMission(Session session, int missionID, long current)
        {
            AwardState s = Awards(session.Player);
            int[] m = Array.Find(START_MISSIONS, x => x[2] == missionID);
            lock (s)
            {
                if (s.Missions[missionID] != (int)MissionState.ACCEPTED)
                {
                    return;
                }
                s.Progress[missionID] = Math.Min(current, m[5]);
                if (current >= m[5])
                {
                    s.Missions[missionID] = (int)MissionState.FINISHED;
                }
                MissionAlterDTO alter = Blank.Of<MissionAlterDTO>();
                alter.itemID = missionID;
                alter.missionState = s.Missions[missionID];
                alter.mission = MissionDTO(s, m);
                session.Pushes.Add(alter);
            }
        }

        // A rewarded mission's award, pushed; a daily mission's activeness moves the activeness mission.
        private void MissionRewarded(Session session, int missionID)
        {
            long[] award = Array.Find(MISSION_AWARDS, x => x[0] == missionID);
            if (award != null)
            {
                long number = award[2] * (missionID == 1082000002 ? session.Player.Level : 1);
                ResourcesAlterDTO alter = AlterResource(session.Player, (ResourcesType)award[1], number);
                session.Pushes.Add(alter);
                if (award[1] == (long)ResourcesType.ACHIEVEMENT)
                {
                    AdvanceMission(session, ACHI_PROGRESS_MISSION_ID, alter.current);
                }
            }
            if (missionID == MAIN_MISSION_ID)
            {
                GiveNextMainMission(session);
            }
            if (Array.Exists(START_MISSIONS, x => x[2] == missionID && x[0] == (int)SGMissionType.DAILY))
            {
                AwardState s = Awards(session.Player);
                long now;
                lock (s)
                {
                    s.Progress.TryGetValue(DAILY_PROGRESS_MISSION_ID, out now);
                }
                AdvanceMission(session, DAILY_PROGRESS_MISSION_ID, now + DAILY_MISSION_ACTIVENESS);
            }
        }

        // The next main mission, going from the imperial city's level (finished if it is there already), pushed.
        private void GiveNextMainMission(Session session)
        {
            AwardState s = Awards(session.Player);
            int level;
            lock (s)
            {
                s.Missions[NEXT_MAIN_MISSION_ID] = (int)MissionState.ACCEPTED;
            }
            lock (session.Player.Buildings)
            {
                session.Player.Buildings.TryGetValue(IMPERIAL_CITY_ITEM_ID, out level);
            }
            AdvanceMission(session, NEXT_MAIN_MISSION_ID, level);
        }

        // The day's first entry gives one login award time (the client pops DAILY_LOGIN on entering while it has one).
        private static void LoginToday(AwardState s)
        {
            string today = DateTime.Now.ToString("yyyyMMdd");
            if (s.LoginDay != today)
            {
                s.LoginDay = today;
                s.LoginAwardTimes++;
            }
        }
    
        private static ResourcesAlterDTO LoginAwardTimesAlter(int times)
        {
            ResourcesAlterDTO dto = Blank.Of<ResourcesAlterDTO>();
            dto.resType = (int)ResourcesType.LOGIN_AWARD_TIMES;
            dto.current = times;
            dto.alter = -1;
            dto.maxNum = 1;
            return dto;
        }
    
        // { TAI$online_n's silver } in turn from ONLINE_AWARD_ID.
        private static readonly long[] ONLINE_AWARD_SILVER = { 500, 1000 };
        // The time of each online award after the first (the TAI$ models give none): a minute HOME's entry counts down.
        private const long NEXT_ONLINE_AWARD_MS = 60000;

        // Pays the online award and pushes the next one (its time from now), or the end of them.
        private void OnlineAwardTaken(Session session, AwardState s)
        {
            session.Pushes.Add(AlterResource(session.Player, ResourcesType.SILVER, ONLINE_AWARD_SILVER[s.OnlineAwards]));
            s.OnlineAwards++;
            s.OnlineAwardGained = s.OnlineAwards == ONLINE_AWARD_SILVER.Length;
            s.OnlineAwardAt = DateTime.Now.GetTime() + NEXT_ONLINE_AWARD_MS;
            session.Pushes.Add(TimeAward(TimeAwardType.ONLINE, ONLINE_AWARD_ID + s.OnlineAwards, s.OnlineAwardGained,
                NEXT_ONLINE_AWARD_MS, NEXT_ONLINE_AWARD_MS));
        }
    }
}
