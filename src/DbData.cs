/*
 * Loads master tables and the player's own team table from one SQLite file into typed entity
 * lists, and serves lookups, filtered queries and a few writes over that file. When Unity starts
 * the component, Start assigns most of the public list fields once, in a fixed order. Each comes
 * from a private loader that opens the file, runs an ordered SELECT and copies every row into a
 * new entity field by field. Id getters index those cached lists at id minus one; the other public
 * methods query the file directly and return null or an empty list when nothing matches.
 * DataUpdate writes through DbUtil and then rebuilds GameData's member lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every cached table is a public field, so any caller can read, change or replace these lists.
/// Nothing in this class reloads them after Start, so a write made through InsertMyTeamMember or
/// DataUpdate does not show up in them unless a caller reassigns the list.
/// </summary>
public class DbData : SingletonMonoBehaviour<DbData> {

	/// <summary>
	/// Rows of m_member in member_id order. getMember and getMemberBySerialId read position id
	/// minus one, so member_id must run 1, 2, 3 and so on without gaps for those lookups to land on
	/// the right row.
	/// </summary>
	public List<MemberEntity> MemberList;
	/// <summary>
	/// Rows of m_member_parameters in serial_id order. Serial ids double as list positions (serial
	/// id 1 sits at index 0), and each entry's MemberId links back into MemberList.
	/// </summary>
	public List<MemberParametersEntity> MemberParametersList;
	public List<ManagerEntity> ManagerList;
	public List<CoachEntity> CoachList;
	public List<TrainingEntity> TrainingList;
	public List<TitleEntity> TitleList;
	/// <summary>
	/// Handedness rows ordered by dominant_arm_id, with the display text and effect text of each.
	/// </summary>
	public List<DominantArmEntity> DominantArmList;
	public List<MemberSkillEntity> MemberSkillList;
	public List<MemberSkill2Entity> MemberSkill2List;
	public List<CoachSkillEntity> CoachSkillList;
	public List<ManagerSkillEntity> ManagerSkillList;
	public List<AttributeEntity> AttributeList;
	/// <summary>
	/// Harmony definitions in harmony_id order; getHarmony does not read this list and queries the
	/// table again instead.
	/// </summary>
	public List<HarmonyEntitiy> HarmonyList;
	/// <summary>
	/// Harmony-to-member pairs sorted by harmony_id and then member_id, so all members of one
	/// harmony sit next to each other in the list.
	/// </summary>
	public List<Harmony2Entity> Harmony2List;
	public List<RandomEventEntity> RandomEventList;
	public List<EnemyEntity> EnemyList;
	public List<EnemyTeamDetailEntity> EnemyTeamDetailList;
	/// <summary>
	/// Snapshot of d_my_team taken in Start. InsertMyTeamMember writes to the table but does not
	/// add to this list, while CheckMyTeamMember and GetMyTeamMember read the table and do see new
	/// rows.
	/// </summary>
	public List<MyTeamEntity> MyTeamList;
	public List<MaxFreshnessEntity> MaxFreshnessList;
	/// <summary>
	/// One entry per m_round_bonus row in round_count order; entries are not keyed, so a round is
	/// found by its position or by scanning RoundCount.
	/// </summary>
	public List<RoundBonusEntity> RoundBonusList;
	public List<LotteryEntity> LotteryList;
	public List<LotteryRateEntity> LotteryRateList;
	/// <summary>
	/// Events grouped by happen_turn: each key holds every m_event row for that turn in serial_id
	/// order. A turn with no rows has no key, so a caller must use ContainsKey or TryGetValue,
	/// because indexing a missing key throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int, List<EventEntity>> EventDict;
	public List<EventCalendarEntity> EventCalendarList;
	public List<TipsEntity> TipsList;
	public List<LimitBreakPointEntity> LimitBreakPointList;
	/// <summary>
	/// One entry per row in position_id order. The position id itself is not stored, so a
	/// position's entry is found only by its place in the list.
	/// </summary>
	public List<DefenseLevelupPointEntity> DefenseLevelupPointList;
	public List<TutorialEntity> TutorialList;
	public List<MatchResultEntity> MatchResultList;
	public List<CpuTeamDetailEntity> CpuTeamDetailList;
	public List<CampaignEntity> CampaignList;
	public List<MatchScoreEntity> MatchScoreList;
	public List<ManagerMessageEntity> ManagerMessageList;
	public List<PrefectureEntity> PrefectureList;
	
	/// <summary>
	/// Passed to every SqliteDatabase created here and to DbUtil, so each query and write in this
	/// class goes to this one file.
	/// </summary>
	const string dbFileName = "okazuzenkoku.db";

	public DbData() {
	}

	/// <summary>
	/// Unity calls Start once, before the component's first frame update, so these lists are null
	/// until then and code that reads them earlier gets null. The loaders run in the order written,
	/// and an exception in any of them ends Start and leaves every later list unassigned. For
	/// example, if getEventDict throws, EventCalendarList through PrefectureList all stay null
	/// while the lists above it are already filled.
	/// </summary>
	public void Start() {
		MemberList = getMemberList();
		MemberParametersList = getMemberParametersList();
		ManagerList = getManagerList();
		CoachList = getCoachList();
		TrainingList = getTrainingList();
		TitleList = getTitleList();
		DominantArmList = getDominantArmList();
		CoachSkillList = getCoachSkillList();
		ManagerSkillList = getManagerSkillList();
		AttributeList = getAttributeList();
		HarmonyList = getHarmonyList();
		Harmony2List = getHarmony2List();
		RandomEventList = getRandomEvent();
		EnemyList = getEnemyList();
		EnemyTeamDetailList = getEnemyTeamDetailList();
		MyTeamList = getMyTeamList();
		MaxFreshnessList = getMaxFreshnessList();
		RoundBonusList = getRoundBonusList();
		LotteryList = getLotteryList();
		LotteryRateList = getLotteryRateList();
		EventDict = getEventDict();
		EventCalendarList = getEventCalendarList();
		TipsList = getTipsList();
		LimitBreakPointList = getLimitBreakPointList();
		DefenseLevelupPointList = getDefenseLevelupPointList();
		TutorialList = getTutorialList();
		MatchResultList = getMatchResultlList();
		CpuTeamDetailList = getCpuTeamDetailList();
		CampaignList = getCampaignList();
		MatchScoreList = getMatchScoreList();
		ManagerMessageList = getManagerMessageList();
		PrefectureList = getPrefectureList();
	}

	/// <summary>
	/// Reads all of m_member into entities in member_id order, which is the order getMember relies
	/// on. Integer columns cast without a check must be non-null and hold an int in every row,
	/// since unboxing null or another numeric type throws; the string casts accept null.
	/// </summary>
	private List<MemberEntity> getMemberList() {

		List<MemberEntity> memberList = new List<MemberEntity> ();

		// A new SqliteDatabase is built from the file name on each call; no connection object is
		// kept on the component between calls.
		SqliteDatabase sqlDB = new SqliteDatabase (dbFileName);
		string selectSql = "SELECT * FROM m_member ORDER BY member_id";
		DataTable result = sqlDB.ExecuteQuery (selectSql);

		foreach(DataRow row in result.Rows){
			MemberEntity entity = new MemberEntity();
			entity.MemberId = (int)row["member_id"];
			entity.AttributeId = (int)row["attribute_id"];
			entity.PrefectureId = (int)row["prefecture_id"];
			entity.Name = (string)row["name"];
			entity.DominantArm = (int)row["dominant_arm"];
			entity.RotRate = (int)row["rot_rate"];
			entity.AdditionalRound = (int)row["additional_round"];
			entity.PicturePath = (string)row["picture_path"];
			// When the personality cell is null the assignment is skipped, so Personality keeps
			// whatever value the entity was constructed with.
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
			memberList.Add(entity);
		}
		
		return memberList;
	}
	/// <summary>
	/// Copies every m_member_parameters row in serial_id order. Each stat and breaking ball comes
	/// as six numbered columns (meet0 to meet5 and so on) copied as they are; which of the six
	/// applies is left to code that reads the entity. Every double cast needs the cell to hold a
	/// boxed double, and the int casts a boxed int, or the unboxing throws.
	/// </summary>
	private List<MemberParametersEntity> getMemberParametersList() {

		
		List<MemberParametersEntity> memberParametersList = new List<MemberParametersEntity> ();

		SqliteDatabase sqlDB = new SqliteDatabase (dbFileName);
		string selectSql = "SELECT * FROM m_member_parameters ORDER BY serial_id";
		DataTable result = sqlDB.ExecuteQuery (selectSql);
		
		foreach(DataRow row in result.Rows){

			MemberParametersEntity entity = new MemberParametersEntity();
			entity.SerialId = (int)row["serial_id"];
			entity.MemberId = (int)row["member_id"];
			entity.TypeId = (int)row["type_id"];
			// The seven position aptitudes and the three group values are doubles in this table,
			// while growth speed and luck point below are ints.
			entity.Pitcher = (double)row["pitcher"];
			entity.Catcher = (double)row["catcher"];
			entity.First = (double)row["first"];
			entity.Second = (double)row["second"];
			entity.Third = (double)row["third"];
			entity.Short = (double)row["short"];
			entity.Outfielder = (double)row["outfielder"];
			entity.TopGroup = (double)row["top_group"];
			entity.MiddleGroup = (double)row["middle_group"];
			entity.LastGroup = (double)row["last_group"];
			entity.GrowthSpeed = (int)row["growth_speed"];
			entity.LuckPoint = (int)row["luck_point"];
			// Six values per stat, numbered 0 to 5 by column name; all six are always read, so
			// each column must exist and be non-null in every row.
			entity.Meet0 = (double)row["meet0"];
			entity.Meet1 = (double)row["meet1"];
			entity.Meet2 = (double)row["meet2"];
			entity.Meet3 = (double)row["meet3"];
			entity.Meet4 = (double)row["meet4"];
			entity.Meet5 = (double)row["meet5"];
			entity.Power0 = (double)row["power0"];
			entity.Power1 = (double)row["power1"];
			entity.Power2 = (double)row["power2"];
			entity.Power3 = (double)row["power3"];
			entity.Power4 = (double)row["power4"];
			entity.Power5 = (double)row["power5"];
			entity.Run0 = (double)row["run0"];
			entity.Run1 = (double)row["run1"];
			entity.Run2 = (double)row["run2"];
			entity.Run3 = (double)row["run3"];
			entity.Run4 = (double)row["run4"];
			entity.Run5 = (double)row["run5"];
			entity.Throw0 = (double)row["throw0"];
			entity.Throw1 = (double)row["throw1"];
			entity.Throw2 = (double)row["throw2"];
			entity.Throw3 = (double)row["throw3"];
			entity.Throw4 = (double)row["throw4"];
			entity.Throw5 = (double)row["throw5"];
			entity.Defensive0 = (double)row["defensive0"];
			entity.Defensive1 = (double)row["defensive1"];
			entity.Defensive2 = (double)row["defensive2"];
			entity.Defensive3 = (double)row["defensive3"];
			entity.Defensive4 = (double)row["defensive4"];
			entity.Defensive5 = (double)row["defensive5"];
			entity.Speed0 = (double)row["speed0"];
			entity.Speed1 = (double)row["speed1"];
			entity.Speed2 = (double)row["speed2"];
			entity.Speed3 = (double)row["speed3"];
			entity.Speed4 = (double)row["speed4"];
			entity.Speed5 = (double)row["speed5"];
			entity.Control0 = (double)row["control0"];
			entity.Control1 = (double)row["control1"];
			entity.Control2 = (double)row["control2"];
			entity.Control3 = (double)row["control3"];
			entity.Control4 = (double)row["control4"];
			entity.Control5 = (double)row["control5"];
			entity.Stamina0 = (double)row["stamina0"];
			entity.Stamina1 = (double)row["stamina1"];
			entity.Stamina2 = (double)row["stamina2"];
			entity.Stamina3 = (double)row["stamina3"];
			entity.Stamina4 = (double)row["stamina4"];
			entity.Stamina5 = (double)row["stamina5"];
			entity.Slider0 = (double)row["slider0"];
			entity.Slider1 = (double)row["slider1"];
			entity.Slider2 = (double)row["slider2"];
			entity.Slider3 = (double)row["slider3"];
			entity.Slider4 = (double)row["slider4"];
			entity.Slider5 = (double)row["slider5"];
			entity.Curve0 = (double)row["curve0"];
			entity.Curve1 = (double)row["curve1"];
			entity.Curve2 = (double)row["curve2"];
			entity.Curve3 = (double)row["curve3"];
			entity.Curve4 = (double)row["curve4"];
			entity.Curve5 = (double)row["curve5"];
			entity.Fork0 = (double)row["fork0"];
			entity.Fork1 = (double)row["fork1"];
			entity.Fork2 = (double)row["fork2"];
			entity.Fork3 = (double)row["fork3"];
			entity.Fork4 = (double)row["fork4"];
			entity.Fork5 = (double)row["fork5"];
			entity.Sinker0 = (double)row["sinker0"];
			entity.Sinker1 = (double)row["sinker1"];
			entity.Sinker2 = (double)row["sinker2"];
			entity.Sinker3 = (double)row["sinker3"];
			entity.Sinker4 = (double)row["sinker4"];
			entity.Sinker5 = (double)row["sinker5"];
			entity.Shoot0 = (double)row["shoot0"];
			entity.Shoot1 = (double)row["shoot1"];
			entity.Shoot2 = (double)row["shoot2"];
			entity.Shoot3 = (double)row["shoot3"];
			entity.Shoot4 = (double)row["shoot4"];
			entity.Shoot5 = (double)row["shoot5"];
			// The last three columns are ints and, like the rest, are read without a null check.
			entity.UnlockTurn = (int)row["unlock_turn"];
			entity.StarMember = (int)row["star_member"];
			entity.Price = (int)row["price"];

            memberParametersList.Add(entity);
		}	
		return memberParametersList;
	}
	/// <summary>
	/// Positional lookup, not a search: memberId 1 returns index 0 and memberId 12 returns index
	/// 11. It finds the right member only while MemberList holds member_id 1..n in order, and it
	/// throws ArgumentOutOfRangeException for 0, negatives or ids above the count.
	/// </summary>
	public MemberEntity getMember(int memberId){
        return MemberList[memberId - 1];
    }
    /// <summary>
    /// Two positional hops: the serial id picks the parameters row, whose MemberId then picks the
    /// member. For example serialId 5 reads MemberParametersList[4]; if that row has MemberId 2,
    /// the result is MemberList[1]. Different serial ids map to the same member when their rows
    /// share a MemberId.
    /// </summary>
    public MemberEntity getMemberBySerialId(int serialId)
    {
        MemberParametersEntity memberParameters = MemberParametersList[serialId - 1];
		return MemberList[memberParameters.MemberId - 1];
    }
    /// <summary>
    /// Same positional rule as getMember: serialId n reads index n - 1 of the list loaded in Start,
    /// not the current contents of the table.
    /// </summary>
    public MemberParametersEntity getMemberParameters(int serialId)
    {
        return MemberParametersList[serialId - 1];
    }
	/// <summary>
	/// Runs caller-supplied SQL against the file and maps each row like the private loader, except
	/// that prefecture_id is not read, so PrefectureId keeps its default. The result set must
	/// include member_id, attribute_id, name, dominant_arm, rot_rate, additional_round,
	/// picture_path and personality, and its row order is whatever the caller's SQL produces.
	/// </summary>
	public List<MemberEntity> getMemberList(string sql){
		
		List<MemberEntity> memberList = new List<MemberEntity> ();
		SqliteDatabase sqlDB = new SqliteDatabase (dbFileName);
		DataTable result = sqlDB.ExecuteQuery (sql);
		
		foreach(DataRow row in result.Rows){
			MemberEntity entity = new MemberEntity();
			entity.MemberId = (int)row["member_id"];
			entity.AttributeId = (int)row["attribute_id"];			
			entity.Name = (string)row["name"];
			entity.DominantArm = (int)row["dominant_arm"];
			entity.RotRate = (int)row["rot_rate"];
			entity.AdditionalRound = (int)row["additional_round"];
			entity.PicturePath = (string)row["picture_path"];
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
			memberList.Add(entity);
		}		
		return memberList;
	}
    /// <summary>
    /// Collects member_id from every returned row in order and keeps duplicates, so any DISTINCT
    /// has to be in the supplied SQL, and its result must contain a member_id column.
    /// </summary>
    public List<int> getDistinctMemberId(string sql)
    {
        List<int> memberIdList = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        DataTable result = sqlDB.ExecuteQuery(sql);

        foreach (DataRow row in result.Rows)
        {
            memberIdList.Add( (int)row["member_id"]);
        }
        return memberIdList;
    }
    /// <summary>
    /// Loads every m_coach row in serial_id order. Personality may be null; serial_id, skill_id,
    /// unlock_turn and price are cast to int without a check and so must not be.
    /// </summary>
    private List<CoachEntity> getCoachList()
    {

        List<CoachEntity> coachList = new List<CoachEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_coach ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            CoachEntity entity = new CoachEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.Name = (string)row["name"];
            entity.SkillId = (int)row["skill_id"];
            entity.UnlockTurn = (int)row["unlock_turn"];
            entity.Price = (int)row["price"];
            entity.PictureId = (string)row["picture_id"];
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
            coachList.Add(entity);
        }

        return coachList;
    }

    /// <summary>
    /// Same shape as the coach loader, reading m_manager in serial_id order with an optional
    /// personality.
    /// </summary>
    private List<ManagerEntity> getManagerList()
    {

        List<ManagerEntity> managerList = new List<ManagerEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_manager ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            ManagerEntity entity = new ManagerEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.Name = (string)row["name"];
            entity.SkillId = (int)row["skill_id"];
            entity.UnlockTurn = (int)row["unlock_turn"];
            entity.Price = (int)row["price"];
            entity.PictureId = (string)row["picture_id"];
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
            managerList.Add(entity);
        }

        return managerList;
    }

    /// <summary>
    /// Loads the whole m_enemy_team table, every team's players together, in serial_id order so
    /// that getEnemy can index it by serial id minus one. Unlike the member parameter table, each
    /// stat here is a single double column.
    /// </summary>
    private List<EnemyEntity> getEnemyList()
    {
        List<EnemyEntity> enemyList = new List<EnemyEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_enemy_team ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EnemyEntity entity = new EnemyEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.TeamId = (int)row["team_id"];
            entity.BattingOrder = (int)row["batting_order"];
            entity.Position = (int)row["position"];
            entity.Grade = (int)row["grade"];
            entity.Name = (string)row["name"];
            entity.DominantArm = (int)row["dominant_arm"];
            entity.Pitcher = (double)row["pitcher"];
            entity.Catcher = (double)row["catcher"];
            entity.First = (double)row["first"];
            entity.Second = (double)row["second"];
            entity.Third = (double)row["third"];
            entity.Short = (double)row["short"];
            entity.Outfielder = (double)row["outfielder"];
            entity.TopGroup = (double)row["top_group"];
            entity.MiddleGroup = (double)row["middle_group"];
            entity.LastGroup = (double)row["last_group"];
            entity.Meet = (double)row["meet"];
            entity.Power = (double)row["power"];
            entity.Run = (double)row["run"];
            entity.Throw = (double)row["throw"];
            entity.Defensive = (double)row["defensive"];
            entity.Speed = (double)row["speed"];
            entity.Control = (double)row["control"];
            entity.Stamina = (double)row["stamina"];
            entity.Slider = (double)row["slider"];
            entity.Curve = (double)row["curve"];
            entity.Fork = (double)row["fork"];
            entity.Sinker = (double)row["sinker"];
            entity.Shoot = (double)row["shoot"];
            // skill_id may be null; then SkillList keeps its constructed value. Otherwise
            // SkillList receives the single skill_id number.
            if (row["skill_id"] != null)
            {
                entity.SkillList = (int)row["skill_id"];
            } 
            entity.PictureId = (string)row["picture_id"];
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
            enemyList.Add(entity);
        }
        return enemyList;
    }
    /// <summary>
    /// Same mapping as getEnemyList, but filtered in SQL to one team and read from the file rather
    /// than from EnemyList; an unknown teamId gives an empty list.
    /// </summary>
    public List<EnemyEntity> getEnemyTeamList(int teamId)
    {
        List<EnemyEntity> enemyList = new List<EnemyEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_enemy_team WHERE team_id = " + teamId + " ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EnemyEntity entity = new EnemyEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.TeamId = (int)row["team_id"];
            entity.BattingOrder = (int)row["batting_order"];
            entity.Position = (int)row["position"];
            entity.Grade = (int)row["grade"];
            entity.Name = (string)row["name"];
            entity.DominantArm = (int)row["dominant_arm"];
            entity.Pitcher = (double)row["pitcher"];
            entity.Catcher = (double)row["catcher"];
            entity.First = (double)row["first"];
            entity.Second = (double)row["second"];
            entity.Third = (double)row["third"];
            entity.Short = (double)row["short"];
            entity.Outfielder = (double)row["outfielder"];
            entity.TopGroup = (double)row["top_group"];
            entity.MiddleGroup = (double)row["middle_group"];
            entity.LastGroup = (double)row["last_group"];
            entity.Meet = (double)row["meet"];
            entity.Power = (double)row["power"];
            entity.Run = (double)row["run"];
            entity.Throw = (double)row["throw"];
            entity.Defensive = (double)row["defensive"];
            entity.Speed = (double)row["speed"];
            entity.Control = (double)row["control"];
            entity.Stamina = (double)row["stamina"];
            entity.Slider = (double)row["slider"];
            entity.Curve = (double)row["curve"];
            entity.Fork = (double)row["fork"];
            entity.Sinker = (double)row["sinker"];
            entity.Shoot = (double)row["shoot"];
            if (row["skill_id"] != null)
            {
                entity.SkillList = (int)row["skill_id"];
            } 
            entity.PictureId = (string)row["picture_id"];
			if(row["personality"] != null){
				entity.Personality = (string)row["personality"];
			}
            enemyList.Add(entity);
        }
        return enemyList;
    }
    /// <summary>
    /// Positional like getMember: serialId 1 is EnemyList[0]. The result is the matching player
    /// only while serial_id in m_enemy_team runs 1..n without gaps.
    /// </summary>
    public EnemyEntity getEnemy(int serialId)
    {
        return EnemyList[serialId - 1];
    }

    /// <summary>
    /// Returns the first m_enemy_team_detail row for teamId, or null when there is none. Only
    /// TeamId, Name and ScoreboardName are filled; the comment and point fields keep their
    /// defaults, and GetEnemyTeamDetailByTeamId fills them all.
    /// </summary>
    public EnemyTeamDetailEntity getEnemyTeamDetail(int teamId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_enemy_team_detail WHERE team_id = " + teamId.ToString();
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        EnemyTeamDetailEntity entity = null;
        if (result.Rows.Count != 0)
        {
            DataRow row = result.Rows[0];
            entity = new EnemyTeamDetailEntity();
            entity.TeamId = (int)row["team_id"];
            entity.Name = (string)row["name"];
            entity.ScoreboardName = (string)row["scoreboard_name"];
        }

        return entity;
    }
    /// <summary>
    /// Loads every team detail row in team_id order, with all four comments and all four point
    /// columns.
    /// </summary>
    private List<EnemyTeamDetailEntity> getEnemyTeamDetailList()
    {

        List<EnemyTeamDetailEntity> teamDetailList = new List<EnemyTeamDetailEntity>();


        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_enemy_team_detail ORDER BY team_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EnemyTeamDetailEntity entity = new EnemyTeamDetailEntity();
            entity.TeamId = (int)row["team_id"];
            entity.Name = (string)row["name"];
            entity.ScoreboardName = (string)row["scoreboard_name"];
            entity.CommentWin1 = (string)row["comment_win_1"];
            entity.CommentWin2 = (string)row["comment_win_2"];
            entity.CommentLose1 = (string)row["comment_lose_1"];
            entity.CommentLose2 = (string)row["comment_lose_2"];
            entity.Point1 = (int)row["point_1"];
            entity.Point2 = (int)row["point_2"];
            entity.Point3 = (int)row["point_3"];
            entity.Point4 = (int)row["point_4"];
            teamDetailList.Add(entity);
        }

        return teamDetailList;
    }
    /// <summary>
    /// Like getEnemyTeamDetail but fills every column. It returns null when teamId has no row and
    /// the first row when several match.
    /// </summary>
    public EnemyTeamDetailEntity GetEnemyTeamDetailByTeamId(int teamId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_enemy_team_detail WHERE team_id = " + teamId.ToString() + " ORDER BY team_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        

        EnemyTeamDetailEntity entity = null;
        if (result.Rows.Count != 0)
        {
            entity = new EnemyTeamDetailEntity();
            DataRow row = result.Rows[0];
            entity.TeamId = (int)row["team_id"];
            entity.Name = (string)row["name"];
            entity.ScoreboardName = (string)row["scoreboard_name"];
            entity.CommentWin1 = (string)row["comment_win_1"];
            entity.CommentWin2 = (string)row["comment_win_2"];
            entity.CommentLose1 = (string)row["comment_lose_1"];
            entity.CommentLose2 = (string)row["comment_lose_2"];
            entity.Point1 = (int)row["point_1"];
            entity.Point2 = (int)row["point_2"];
            entity.Point3 = (int)row["point_3"];
            entity.Point4 = (int)row["point_4"];
        }

        return entity;
    }
    //イベントマスタをすべて取得する
    public Dictionary<int, List<EventEntity>> getEventDict()
    {
        // Builds EventDict. Rows come in serial_id order, and a new group starts whenever
        // happen_turn differs from the previous row's, so each turn's rows must be consecutive in
        // serial_id order. Example: turns 3, 3, 5 give {3: [a, b], 5: [c]}; turns 3, 5, 3 would
        // start a second group for 3, and Dictionary.Add throws ArgumentException on the repeated
        // key.
        int prevHappenTurn = -1;
        Dictionary<int, List<EventEntity>> eventDict = new Dictionary<int, List<EventEntity>>();
        List<EventEntity> eventList;
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_event ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EventEntity entity = new EventEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.HappenTurn = (int)row["happen_turn"];
            entity.Condition = (int)row["condition"];
            // judge_turn and match_attribute are optional; a null cell leaves the property at its
            // default.
            if (row["judge_turn"] != null)
            {
                entity.JudgeTurn = (int)row["judge_turn"];
            }
            if (row["match_attribute"] != null)
            {
                entity.MatchAttribute = (int)row["match_attribute"];
            }
            // A null enemy_team_id is stored as 0 explicitly, so callers always see a number in
            // EnemyTeamId.
            if (row["enemy_team_id"] != null)
            {
                entity.EnemyTeamId = (int)row["enemy_team_id"];
            }
            else
            {
                entity.EnemyTeamId = 0;
            }
            entity.Message = (string)row["message"];
            entity.PictureId = (string)row["picture_id"];
            // The -1 start value makes the first row open a group, provided no row has happen_turn
            // -1. If such a row came first it would fall to the else branch, and the lookup there
            // throws KeyNotFoundException.
            if ((int)row["happen_turn"] != prevHappenTurn)
            {
                prevHappenTurn = (int)row["happen_turn"];
                eventList = new List<EventEntity>();
                eventList.Add(entity);
                eventDict.Add(prevHappenTurn, eventList);
            }
            else
            {
                // Same turn as the previous row: append to the list already stored under that key,
                // keeping serial_id order inside the group.
                eventDict[prevHappenTurn].Add(entity);
            }
        }

        return eventDict;
    }
    //イベントデータを取得する
    public List<EventEntity> getEventDataList(int happenTurn)
    {
        // Reads one turn's events straight from m_event. Only condition, judge_turn,
        // enemy_team_id, message and picture_id are selected, so SerialId, HappenTurn and
        // MatchAttribute keep their defaults on every entity. An unknown turn gives an empty list.
        List<EventEntity> eventList = new List<EventEntity>();
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT condition, judge_turn, enemy_team_id, message, picture_id FROM m_event WHERE happen_turn = " + happenTurn + " ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EventEntity entity = new EventEntity();
            entity.Condition = (int)row["condition"];
            if (row["judge_turn"] != null)
            {
                entity.JudgeTurn = (int)row["judge_turn"];
            }
            if (row["enemy_team_id"] != null)
            {
                entity.EnemyTeamId = (int)row["enemy_team_id"];
            }
            else
            {
                entity.EnemyTeamId = 0;
            }
            entity.Message = (string)row["message"];
            entity.PictureId = (string)row["picture_id"];
            eventList.Add(entity);
        }

        return eventList;
    }
    /// <summary>
    /// Works like getEventDataList, also narrowed to one condition value. Both numbers must match
    /// exactly, the same five columns are read, and no match gives an empty list.
    /// </summary>
    public List<EventEntity> getEventDataListByCondition(int happenTurn, int condition)
    {
        List<EventEntity> eventList = new List<EventEntity>();
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT condition, judge_turn, enemy_team_id, message, picture_id FROM m_event WHERE happen_turn = " + happenTurn + " AND condition = "  + condition + " ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EventEntity entity = new EventEntity();
            entity.Condition = (int)row["condition"];
            if (row["judge_turn"] != null)
            {
                entity.JudgeTurn = (int)row["judge_turn"];
            }
            if (row["enemy_team_id"] != null)
            {
                entity.EnemyTeamId = (int)row["enemy_team_id"];
            }
            else
            {
                entity.EnemyTeamId = 0;
            }
            entity.Message = (string)row["message"];
            entity.PictureId = (string)row["picture_id"];
            eventList.Add(entity);
        }

        return eventList;
    }
    /// <summary>
    /// Loads every training row by serial_id. getTrainigData finds a single training_id and
    /// training_level pair by querying the file, not through this list.
    /// </summary>
    private List<TrainingEntity> getTrainingList()
    {

        List<TrainingEntity> trainingList = new List<TrainingEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_training ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            TrainingEntity entity = new TrainingEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.TrainingId = (int)row["training_id"];
            entity.TrainingLevel = (int)row["training_level"];
            entity.Meet = (double)row["meet"];
            entity.Power = (double)row["power"];
            entity.Run = (double)row["run"];
            entity.Throw = (double)row["throw"];
            entity.Defence = (double)row["defence"];
            entity.Speed = (double)row["speed"];
            entity.Controll = (double)row["controll"];
            entity.Stamina = (double)row["stamina"];
            entity.BreakingBall = (double)row["breaking_ball"];
            entity.MeetDegree = (int)row["meet_degree"];
            entity.PowerDegree = (int)row["power_degree"];
            entity.RunDegree = (int)row["run_degree"];
            entity.ThrowDegree = (int)row["throw_degree"];
            entity.DefenceDegree = (int)row["defence_degree"];
            entity.SpeedDegree = (int)row["speed_degree"];
            entity.ControllDegree = (int)row["controll_degree"];
            entity.StaminaDegree = (int)row["stamina_degree"];
            entity.BreakingBallDegree = (int)row["breaking_ball_degree"];

            trainingList.Add(entity);
        }

        return trainingList;
    }
    /// <summary>
    /// Returns the first row matching both trainingId and trainingLevel, lowest serial_id first, or
    /// null when the pair is absent.
    /// </summary>
    public TrainingEntity getTrainigData(int trainingId, int trainingLevel){
        SqliteDatabase sqlDB = new SqliteDatabase (dbFileName);
		string selectSql = "SELECT * FROM m_training WHERE training_id = " + trainingId +" AND training_level = "+ trainingLevel + " ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery (selectSql);
	
        TrainingEntity entity =null;
		if(result.Rows.Count != 0){
			DataRow row = result.Rows [0];
			entity = new TrainingEntity();
			entity.SerialId = (int)row["serial_id"];
			entity.TrainingId = (int)row["training_id"];
			entity.TrainingLevel = (int)row["training_level"];
			entity.Meet = (double)row["meet"];
			entity.Power = (double)row["power"];
			entity.Run = (double)row["run"];
			entity.Throw = (double)row["throw"];
			entity.Defence = (double)row["defence"];
			entity.Speed = (double)row["speed"];
			entity.Controll = (double)row["controll"];
			entity.Stamina = (double)row["stamina"];
			entity.BreakingBall = (double)row["breaking_ball"];
			entity.MeetDegree = (int)row["meet_degree"];
			entity.PowerDegree = (int)row["power_degree"];
			entity.RunDegree = (int)row["run_degree"];
			entity.ThrowDegree = (int)row["throw_degree"];
			entity.DefenceDegree = (int)row["defence_degree"];
			entity.SpeedDegree = (int)row["speed_degree"];
			entity.ControllDegree = (int)row["controll_degree"];
			entity.StaminaDegree = (int)row["stamina_degree"];
			entity.BreakingBallDegree = (int)row["breaking_ball_degree"];			
		}
		return entity;
    }
    /// <summary>
    /// Loads every title in serial_id order with its name and comment.
    /// </summary>
    private List<TitleEntity> getTitleList()
    {

        List<TitleEntity> titleList = new List<TitleEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_title ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            TitleEntity entity = new TitleEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.Name = (string)row["name"];
            entity.Comment = (string)row["comment"];
            titleList.Add(entity);
        }

        return titleList;
    }

    /// <summary>
    /// Loads handedness rows ordered by dominant_arm_id; the effect column is stored in the
    /// property spelled Effecct.
    /// </summary>
    private List<DominantArmEntity> getDominantArmList()
    {

        List<DominantArmEntity> dominantArmList = new List<DominantArmEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_dominant_arm ORDER BY dominant_arm_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            DominantArmEntity entity = new DominantArmEntity();
            entity.DominantArmId = (int)row["dominant_arm_id"];
            entity.DominantArm = (string)row["dominant_arm"];
            entity.Effecct = (string)row["effect"];
            dominantArmList.Add(entity);
        }

        return dominantArmList;
    }
    /// <summary>
    /// 選手の取得スキルデータを取得する
    /// </summary>
    /// <param name="memberId">選手ID</param>
    /// <returns>取得スキルリスト</returns>
    public List<MemberSkillEntity> getMemberSkills(int memberId)
    {
        // Finds a member's skills through two joins: m_member to m_member_skill2 on member_id,
        // then to m_member_skill on skill_id. DISTINCT T3.* returns each skill once even if the
        // link table lists it twice. An unknown member, or one with no links, yields an empty
        // list, and the query has no ORDER BY, so it does not fix the skill order.
        List<MemberSkillEntity> memberSkillList = new List<MemberSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT DISTINCT T3.* FROM ( m_member T1 INNER JOIN m_member_skill2 T2 ON T1.member_id = T2.member_id) INNER JOIN m_member_skill T3 ON T2.skill_id = T3.skill_id WHERE T1.member_id = " + memberId + ";";

        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            MemberSkillEntity entity = new MemberSkillEntity();
            entity.SkillId = (int)row["skill_id"];
            entity.Name = (string)row["name"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.RandomNumAttackMin = (int)row["random_num_attack_min"];
            entity.RandomNumAttackMax = (int)row["random_num_attack_max"];
            // The table's defence columns are stored in properties spelled Defense.
            entity.RandomNumDefenseMin = (int)row["random_num_defence_min"];
            entity.RandomNumDefenseMax = (int)row["random_num_defence_max"];
            memberSkillList.Add(entity);
        }
        return memberSkillList;
    }

    /// <summary>
    /// Loads every coach skill by skill_id. All effect values are read as ints here, unlike the
    /// double stats of the member parameter table.
    /// </summary>
    private List<CoachSkillEntity> getCoachSkillList()
    {

        List<CoachSkillEntity> coachSkillList = new List<CoachSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_coach_skill ORDER BY skill_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            CoachSkillEntity entity = new CoachSkillEntity();
            entity.SkillId = (int)row["skill_id"];
            entity.Name = (string)row["name"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
            entity.GrowthSpeed = (int)row["growth_speed"];
            entity.RotRate = (int)row["rot_rate"];
            entity.LuckPoint = (int)row["luck_point"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            entity.Comment = (string)row["comment"];
            coachSkillList.Add(entity);
        }

        return coachSkillList;
    }

    /// <summary>
    /// Positional: serialId n reads CoachSkillList[n - 1], which is the skill with skill_id n only
    /// while skill ids run 1..n without gaps.
    /// </summary>
    public CoachSkillEntity getCoachSkill(int serialId)
    {
        return CoachSkillList[serialId-1];
    }

    /// <summary>
    /// Same columns as the coach skills plus movie_reward_bonus; no name column is read for manager
    /// skills, so Name keeps its default.
    /// </summary>
    private List<ManagerSkillEntity> getManagerSkillList()
    {

        List<ManagerSkillEntity> managerSkillList = new List<ManagerSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_manager_skill ORDER BY skill_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            ManagerSkillEntity entity = new ManagerSkillEntity();
            entity.SkillId = (int)row["skill_id"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
            entity.GrowthSpeed = (int)row["growth_speed"];
            entity.RotRate = (int)row["rot_rate"];
            entity.LuckPoint = (int)row["luck_point"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            entity.MovieRewardBonus = (int)row["movie_reward_bonus"];
            entity.Comment = (string)row["comment"];
            managerSkillList.Add(entity);
        }

        return managerSkillList;
    }

    /// <summary>
    /// Positional like getCoachSkill: serialId n reads index n - 1 of the list ordered by skill_id.
    /// </summary>
    public ManagerSkillEntity getManagerSkill(int serialId)
    {
        return ManagerSkillList[serialId-1];
    }


    /// <summary>
    /// Loads attributes by attribute_id with integer effect values, a display priority and a
    /// picture path.
    /// </summary>
    private List<AttributeEntity> getAttributeList()
    {

        List<AttributeEntity> attributeList = new List<AttributeEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_attribute ORDER BY attribute_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            AttributeEntity entity = new AttributeEntity();
            entity.AttributeId = (int)row["attribute_id"];
            entity.Name = (string)row["name"];
            entity.Effect = (string)row["effect"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
            entity.GrowthSpeed = (int)row["growth_speed"];
            entity.RotRate = (int)row["rot_rate"];
            entity.LuckPoint = (int)row["luck_point"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            entity.DisplayPriority = (int)row["display_priority"];
            entity.PicturePath = (string)row["picture_path"];
            attributeList.Add(entity);
        }

        return attributeList;
    }

    /// <summary>
    /// Loads harmony definitions by harmony_id, with the same integer effect columns, display
    /// priority and picture path as the attributes.
    /// </summary>
    private List<HarmonyEntitiy> getHarmonyList()
    {

        List<HarmonyEntitiy> harmonyList = new List<HarmonyEntitiy>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_harmony ORDER BY harmony_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            HarmonyEntitiy entity = new HarmonyEntitiy();
            entity.HarmonyId = (int)row["harmony_id"];
            entity.Name = (string)row["name"];
            entity.Effect = (string)row["effect"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
            entity.GrowthSpeed = (int)row["growth_speed"];
            entity.RotRate = (int)row["rot_rate"];
            entity.LuckPoint = (int)row["luck_point"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            entity.DisplayPriority = (int)row["display_priority"];
            entity.PicturePath = (string)row["picture_path"];
            harmonyList.Add(entity);
        }

        return harmonyList;
    }
    /// <summary>
    /// Loads the harmony-member link table. Sorting by harmony_id then member_id keeps each
    /// harmony's members together, for example (1, 3), (1, 7), (2, 3).
    /// </summary>
    private List<Harmony2Entity> getHarmony2List()
    {

        List<Harmony2Entity> harmonyList = new List<Harmony2Entity>();
        
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_harmony2 ORDER BY harmony_id,member_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            Harmony2Entity entity = new Harmony2Entity();
            entity.HarmonyId = (int)row["harmony_id"];
            entity.MemberId = (int)row["member_id"];
            harmonyList.Add(entity);
            
        }
        
        return harmonyList;
    }
    /// <summary>
    /// Returns the id of every harmony that lists memberId. The inner joins through m_member and
    /// m_harmony mean an id comes back only when it exists in all three tables; DISTINCT drops
    /// repeats, and without ORDER BY the query does not fix the order. The list is empty when the
    /// member has no harmony.
    /// </summary>
    public List<int> getHarmonyList2(int memberId)
    {

        List<int> harmonyList = new List<int>();
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT DISTINCT T3.harmony_id FROM (m_member T1 INNER JOIN m_harmony2 T2 ON T1.member_id = T2.member_id) INNER JOIN m_harmony T3 ON T2.harmony_id = T3.harmony_id WHERE T1.member_id = " + memberId + ";";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            harmonyList.Add((int)row["harmony_id"]);
        }

        return harmonyList;
    }
    /// <summary>
    /// Returns member_id from each m_harmony2 row of the given harmony, read from the file. Without
    /// ORDER BY the query does not fix the order, and an unknown id gives an empty list.
    /// </summary>
    public List<int> getHarmony2ListByHarmonyId(int id)
    {
        
        List<int> harmonyList = new List<int>();
        
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT member_id from m_harmony2 WHERE harmony_id = " + id;
        DataTable result = sqlDB.ExecuteQuery(selectSql);
        
        foreach (DataRow row in result.Rows)
        {
            harmonyList.Add((int)row["member_id"]);
        }
        
        return harmonyList;
    }

    /// <summary>
    /// Reads one harmony from the file rather than from HarmonyList, fills every column, and
    /// returns null when no row has that id.
    /// </summary>
    public HarmonyEntitiy getHarmony(int harmonyId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_harmony WHERE harmony_id = " + harmonyId + " ORDER BY harmony_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        HarmonyEntitiy entity = null;
        if (result.Rows.Count != 0)
        {
            DataRow row = result.Rows[0];
            entity = new HarmonyEntitiy();
            entity.HarmonyId = (int)row["harmony_id"];
            entity.Name = (string)row["name"];
            entity.Effect = (string)row["effect"];
            entity.TriggerPercentage = (int)row["trigger_percentage"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
            entity.GrowthSpeed = (int)row["growth_speed"];
            entity.RotRate = (int)row["rot_rate"];
            entity.LuckPoint = (int)row["luck_point"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            entity.DisplayPriority = (int)row["display_priority"];
            entity.PicturePath = (string)row["picture_path"];
        }

        return entity;
    }
    /// <summary>
    /// Returns the member ids listed for one good_match_id in m_good_match2, in serial_id order;
    /// repeats are kept and an unknown id gives an empty list.
    /// </summary>
    public List<int> getGoodMatchMemberId(int goodMatchId)
    {      
        List<int> memberList = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_good_match2 WHERE good_match_id = " + goodMatchId + " ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            memberList.Add((int)row["member_id"]);
        }

        return memberList;
    }

    /// <summary>
    /// Loads every random event by serial_id. group_id, happen_percentage and point are stored as
    /// plain ints for the code that draws events; the stat changes are doubles and the training,
    /// ticket and lottery columns ints.
    /// </summary>
    private List<RandomEventEntity> getRandomEvent()
    {

        List<RandomEventEntity> randomeventList = new List<RandomEventEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_random_event ORDER BY serial_id"; 
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            RandomEventEntity entity = new RandomEventEntity();
            entity.SerialId = (int)row["serial_id"];    
            entity.GroupId = (int)row["group_id"];             
            entity.HappenPercentage = (int)row["happen_percentage"];
            entity.Point = (int)row["point"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];  
            entity.LastGroup = (int)row["last_group"];
            entity.Meet = (double)row["meet"];
            entity.Power = (double)row["power"];
            entity.Run = (double)row["run"];
            entity.Throw = (double)row["throw"];
            entity.Defensive = (double)row["defensive"];
            entity.Speed = (double)row["speed"];
            entity.Control = (double)row["control"];
            entity.Stamina = (double)row["stamina"];
            entity.Slider = (double)row["slider"];
            entity.Curve = (double)row["curve"];
            entity.Fork = (double)row["fork"];
            entity.Sinker = (double)row["sinker"];
            entity.Shoot = (double)row["shoot"];
            entity.TrainingKnock = (int)row["training_knock"];
            entity.TrainingDefense = (int)row["training_defense"];
            entity.TrainingRun = (int)row["training_run"];
            entity.TrainingStudy = (int)row["training_study"];
            entity.TrainingThrow = (int)row["training_throw"];
            entity.TrainingPitching = (int)row["training_pitching"];
            entity.Ticket = (int)row["ticket"];
            entity.Ticket2 = (int)row["ticket2"];
            entity.Lottery = (int)row["lottery"];
            entity.Comment = (string)row["comment"];
            randomeventList.Add(entity);
        }

        return randomeventList;
    }

    

    ////////////////////////////////////
    // 各種操作関数
    ////////////////////////////////////

    /// <summary>
    /// 自チームに選択中の選手が登録されているかどうか確認する
    /// </summary>
    /// <param name="serialId">選手識別ID</param>
    /// <returns>true:登録有、false:登録無</returns>
    public bool CheckMyTeamMember(int serialId)
    {   
        // Answers whether d_my_team has any row for serialId. It reads the table, so a member just
        // added with InsertMyTeamMember is found even though MyTeamList is unchanged.
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM d_my_team WHERE serial_id = " + serialId.ToString();
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        // Any matching row counts; none of the row's contents is read.
        if (0 < result.Rows.Count)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 自チーム情報マスタを取得します。
    /// </summary>
    /// <param name="serialId">識別id。</param>
    /// <returns>自チーム情報エンティティ情報</returns>
    public MyTeamEntity GetMyTeamMember(int serialId)
    {
        // Reads one player's full d_my_team row, including the seven position aptitudes, or
        // returns null when the serial id is absent. It goes to the file, so it sees rows written
        // after Start.
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM d_my_team WHERE serial_id = " + serialId.ToString();

        DataTable result = sqlDB.ExecuteQuery(selectSql);

        MyTeamEntity entity = null;
        if (result.Rows.Count != 0)
        {
            DataRow row = result.Rows[0];
            entity = new MyTeamEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.DisplayNo = (int)row["display_no"];
            entity.Pitcher = (double)row["pitcher"];
            entity.Catcher = (double)row["catcher"];
            entity.First = (double)row["first"];
            entity.Second = (double)row["second"];
            entity.Third = (double)row["third"];
            entity.Short = (double)row["short"];
            entity.Outfielder = (double)row["outfielder"];
            entity.Meet = (double)row["meet"];
            entity.MeetLimitBreak = (int)row["meet_limit_break"];
            entity.Power = (double)row["power"];
            entity.PowerLimitBreak = (int)row["power_limit_break"];
            entity.Run = (double)row["run"];
            entity.RunLimitBreak = (int)row["run_limit_break"];
            entity.Throw = (double)row["throw"];
            entity.ThrowLimitBreak = (int)row["throw_limit_break"];
            entity.Defensive = (double)row["defensive"];
            entity.DefensiveLimitBreak = (int)row["defensive_limit_break"];
            entity.Speed = (double)row["speed"];
            entity.SpeedLimitBreak = (int)row["speed_limit_break"];
            entity.Control = (double)row["control"];
            entity.ControlLimitBreak = (int)row["control_limit_break"];
            entity.Stamina = (double)row["stamina"];
            entity.StaminaLimitBreak = (int)row["stamina_limit_break"];
            entity.Slider = (double)row["slider"];
            entity.SliderLimitBreak = (int)row["slider_limit_break"];
            entity.Curve = (double)row["curve"];
            entity.CurveLimitBreak = (int)row["curve_limit_break"];
            entity.Fork = (double)row["fork"];
            entity.ForkLimitBreak = (int)row["fork_limit_break"];
            entity.Sinker = (double)row["sinker"];
            entity.SinkerLimitBreak = (int)row["sinker_limit_break"];
            entity.Shoot = (double)row["shoot"];
            entity.ShootLimitBreak = (int)row["shoot_limit_break"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];
        }

        return entity;
    }
    /// <summary>
    /// 自チームに選手を登録する
    /// </summary>
    /// <param name="member">登録する選手</param>
    public void InsertMyTeamMember(MemberData member)
    {
        // Writes the member with INSERT OR REPLACE, which in SQLite deletes any row that clashes
        // on a primary key or unique constraint before inserting. display_no is computed before
        // the write as the current maximum plus one, so a member whose row is replaced moves to
        // the end: with display numbers 1 to 4 present, it gets 5 even if it was number 2.
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        // VALUES is positional, so this order (serial id, display number, seven position
        // aptitudes, then each stat followed by its GetLimit value, then the three group values,
        // 38 values in all) must match the column order of d_my_team. GetMyTeamMember reads each
        // GetLimit value back as that stat's limit-break column.
        string insertSql = "INSERT OR REPLACE INTO d_my_team VALUES (" +
            member.SerialId.ToString() + "," +
            (GetMaxDisplayNoInMyTeam() + 1).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.PITCHER].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.CATCHER].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.FIRST].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SECOND].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.THIRD].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SHORT].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.OUTFIELD].ToString() + "," +            
            member.StatusList[(int)MemberStatus.StutasType.MEET].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Meet)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.POWER].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Power)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.RUN].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Run)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.THROW].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Throw)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.DEFENCE].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Defense)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SPEED].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Speed)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.CONTROLL].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Control)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.STAMINA].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Stamina)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SLIDER].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Slider)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.CURVE].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Curve)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.FORK].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Fork)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SINKER].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Sinker)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.SHOOT].ToString() + "," +
            (member.GetLimit(MemberParametersEntity.StatusType.Shoot)).ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.TOP_GROUP].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.MIDDLE_GROUP].ToString() + "," +
            member.StatusList[(int)MemberStatus.StutasType.LAST_GROUP].ToString() + ")";

        sqlDB.ExecuteNonQuery(insertSql);
    }
    /// <summary>
    /// 自チーム選手の最大表示Noを取得する
    /// </summary>
    /// <returns>選手の最大表示No</returns>
    private int GetMaxDisplayNoInMyTeam()
    {
        // Gives the highest display_no in d_my_team. MAX over an empty table still yields one row
        // whose value is NULL; the null check below turns that into 0, so the first inserted
        // member gets display_no 1.
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT MAX(display_no) AS max_no FROM d_my_team";

        DataTable result = sqlDB.ExecuteQuery(selectSql);

        if (result.Rows.Count != 0)
        {
            DataRow row = result.Rows[0];
            if (row["max_no"] != null)
            {
                return (int)row["max_no"];
            }
            return 0;
        }

        // Reached only if the query returns no row at all; InsertMyTeamMember would then write
        // display_no 0.
        return -1;
    }
    /// <summary>
    /// 自チーム情報マスタを取得します。
    /// </summary>
    /// <returns>自チーム情報エンティティ情報</returns>
    private List<MyTeamEntity> getMyTeamList()
    {

        // Loads the player's team once for MyTeamList, in serial_id order. Only the serial id,
        // display number, stats with their limit-break counts and the three groups are read; the
        // seven position aptitude columns are not, so those properties keep their defaults here,
        // while GetMyTeamMember fills them.
        List<MyTeamEntity> myTeamList = new List<MyTeamEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM d_my_team ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            MyTeamEntity entity = new MyTeamEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.DisplayNo = (int)row["display_no"];
            entity.Meet = (double)row["meet"];
            entity.MeetLimitBreak = (int)row["meet_limit_break"];
            entity.Power = (double)row["power"];
            entity.PowerLimitBreak = (int)row["power_limit_break"];
            entity.Run = (double)row["run"];
            entity.RunLimitBreak = (int)row["run_limit_break"];
            entity.Throw = (double)row["throw"];
            entity.ThrowLimitBreak = (int)row["throw_limit_break"];
            entity.Defensive = (double)row["defensive"];
            entity.DefensiveLimitBreak = (int)row["defensive_limit_break"];
            entity.Speed = (double)row["speed"];
            entity.SpeedLimitBreak = (int)row["speed_limit_break"];
            entity.Control = (double)row["control"];
            entity.ControlLimitBreak = (int)row["control_limit_break"];
            entity.Stamina = (double)row["stamina"];
            entity.StaminaLimitBreak = (int)row["stamina_limit_break"];
            entity.Slider = (double)row["slider"];
            entity.SliderLimitBreak = (int)row["slider_limit_break"];
            entity.Curve = (double)row["curve"];
            entity.CurveLimitBreak = (int)row["curve_limit_break"];
            entity.Fork = (double)row["fork"];
            entity.ForkLimitBreak = (int)row["fork_limit_break"];
            entity.Sinker = (double)row["sinker"];
            entity.SinkerLimitBreak = (int)row["sinker_limit_break"];
            entity.Shoot = (double)row["shoot"];
            entity.ShootLimitBreak = (int)row["shoot_limit_break"];
            entity.TopGroup = (int)row["top_group"];
            entity.MiddleGroup = (int)row["middle_group"];
            entity.LastGroup = (int)row["last_group"];

            myTeamList.Add(entity);
        }

        return myTeamList;
    }

    /// <summary>
    /// 選手体力最大値リストを取得します。
    /// </summary>
    /// <returns>体力最大値リストエンティティ情報。</returns>
    private List<MaxFreshnessEntity> getMaxFreshnessList()
    {

        // Loads the maximum freshness values by serial_id, one int per row.
        List<MaxFreshnessEntity> maxFreshnessList = new List<MaxFreshnessEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_freshness ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            MaxFreshnessEntity entity = new MaxFreshnessEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.MaxFreshness = (int)row["max_freshness"];
            maxFreshnessList.Add(entity);
        }

        return maxFreshnessList;
    }
    /// <summary>
    /// ラウンド補正マスタを取得します。
    /// </summary>
    /// <returns>ラウンド補正マスタエンティティ情報。</returns>
    private List<RoundBonusEntity> getRoundBonusList()
    {

        // Loads one row per round count, in round_count order, with six separate double rates.
        List<RoundBonusEntity> roundBonusList = new List<RoundBonusEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_round_bonus ORDER BY round_count";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            RoundBonusEntity entity = new RoundBonusEntity();
            entity.RoundCount = (int)row["round_count"];
            entity.BonusRateMovie = (double)row["bonus_rate_movie"];
            entity.BonusRateTraining = (double)row["bonus_rate_training"];
            entity.BonusRateMatch = (double)row["bonus_rate_match"];
            entity.BonusRateEvent = (double)row["bonus_rate_event"];
            entity.BonusRateSns = (double)row["bonus_rate_sns"];
            entity.BonusRateEnding = (double)row["bonus_rate_ending"];
            roundBonusList.Add(entity);
        }

        return roundBonusList;
    }

    /// <summary>
    /// Loads lottery levels in level order. Each row carries two sets of N to UR numbers and two
    /// color strings, all copied without any conversion.
    /// </summary>
    private List<LotteryEntity> getLotteryList()
    {
        List<LotteryEntity> lotteryList = new List<LotteryEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_lottery ORDER BY level";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            LotteryEntity entity = new LotteryEntity();
            entity.Level = (int)row["level"];
            entity.Caption = (string)row["caption"];
            entity.N1 = (int)row["n1"];
            entity.R1 = (int)row["r1"];
            entity.SR1 = (int)row["sr1"];
            entity.SSR1 = (int)row["ssr1"];
            entity.UR1 = (int)row["ur1"];
            entity.N2 = (int)row["n2"];
            entity.R2 = (int)row["r2"];
            entity.SR2 = (int)row["sr2"];
            entity.SSR2 = (int)row["ssr2"];
            entity.UR2 = (int)row["ur2"];
            entity.BackGroundColor = (string)row["background_color"];
            entity.ForeGroundColor = (string)row["foreground_color"];
            lotteryList.Add(entity);
        }

        return lotteryList;
    }


    /// <summary>
    /// Loads lottery rate rows by serial_id, one int per rarity column.
    /// </summary>
    private List<LotteryRateEntity> getLotteryRateList()
    {
        List<LotteryRateEntity> lotteryRateList = new List<LotteryRateEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_lottery_rate ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            LotteryRateEntity entity = new LotteryRateEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.N = (int)row["n"];
            entity.R = (int)row["r"];
            entity.SR = (int)row["sr"];
            entity.SSR = (int)row["ssr"];
            entity.UR = (int)row["ur"];
            lotteryRateList.Add(entity);
        }

        return lotteryRateList;
    }

    /// <summary>
    /// Loads all campaigns by round_count for CampaignList; GetNowCampaign and getPastCampaignList
    /// query the file instead of this list.
    /// </summary>
    private List<CampaignEntity> getCampaignList()
    {
        List<CampaignEntity> campaignList = new List<CampaignEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_campaign ORDER BY round_count";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            CampaignEntity entity = new CampaignEntity();
            entity.RoundCount = (int)row["round_count"];
            entity.LotteryLevel = (int)row["lottery_level"];
            entity.FirstMemberId = (int)row["first_member_id"];
            entity.ScoutId = (int)row["scout_id"];
            entity.Comment = (string)row["comment"];
            campaignList.Add(entity);
        }

        return campaignList;
    }

    /// <summary>
    /// Finds the campaign for the current round: rows with round_count at or below GameData's
    /// RoundCount, newest first, and the first one wins. With campaigns at rounds 1, 5 and 10 and
    /// RoundCount 7, rows 5 and 1 match and round 5 is returned; RoundCount 0 matches nothing and
    /// gives null.
    /// </summary>
    public CampaignEntity GetNowCampaign()
    {
        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        // GameData.Instance must exist when this runs, since the current round is read from it to
        // build the filter.
        string selectSql = "SELECT * FROM m_campaign WHERE round_count <= " + GameData.Instance.RoundCount.ToString() + " ORDER BY round_count DESC";
        DataTable result = sqlDB.ExecuteQuery(selectSql);


        CampaignEntity entity = null;
        if (result.Rows.Count != 0)
        {
            DataRow row = result.Rows[0];
            entity = new CampaignEntity();
            entity.RoundCount = (int)row["round_count"];
            entity.LotteryLevel = (int)row["lottery_level"];
            entity.FirstMemberId = (int)row["first_member_id"];
            entity.ScoutId = (int)row["scout_id"];
            entity.Comment = (string)row["comment"];
        }

        return entity;
    }

    /// <summary>
    /// Returns every campaign already reached, with the same filter as GetNowCampaign but no ORDER
    /// BY, so the query does not fix the order; sort by RoundCount when order matters.
    /// </summary>
    public List<CampaignEntity> getPastCampaignList()
    {
        List<CampaignEntity> campaignList = new List<CampaignEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_campaign WHERE round_count <= " + GameData.Instance.RoundCount.ToString();
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            CampaignEntity entity = new CampaignEntity();
            entity.RoundCount = (int)row["round_count"];
            entity.LotteryLevel = (int)row["lottery_level"];
            entity.FirstMemberId = (int)row["first_member_id"];
            entity.ScoutId = (int)row["scout_id"];
            entity.Comment = (string)row["comment"];
            campaignList.Add(entity);
        }

        return campaignList;
    }

    /// <summary>
    /// Loads clubroom items by item_id. popup_interval, point, freshness and facility may be null
    /// and then keep their defaults, while popup_rate and alive_time are read as doubles.
    /// </summary>
    private List<ClubroomItemEntity> getClubroomItemList()
    {
        List<ClubroomItemEntity> itemList = new List<ClubroomItemEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_clubroom_item ORDER BY item_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            ClubroomItemEntity entity = new ClubroomItemEntity();
            entity.ItemId = (int)row["item_id"];
            entity.SpriteName = (string)row["sprite_name"];
            entity.Width = (int)row["width"];
            entity.Height = (int)row["height"];
            entity.SeName = (string)row["se_name"];
            entity.PopupRate = (double)row["popup_rate"];
            if (row["popup_interval"] != null)
            {
                entity.PopupInterval = (int)row["popup_interval"];
            }
            entity.AliveTime = (double)row["alive_time"];
            if (row["point"] != null)
            {
                entity.Point = (int)row["point"];
            }
            if (row["freshness"] != null)
            {
                entity.Freshness = (int)row["freshness"];
            }
            if (row["facility"] != null)
            {
                entity.Facility = (int)row["facility"];
            }
            itemList.Add(entity);
        }

        return itemList;
    }

    /// <summary>
    /// Loads the calendar in turn order; year, month and week may be null and then keep their
    /// defaults, while turn and display_text are always read.
    /// </summary>
    private List<EventCalendarEntity> getEventCalendarList()
    {
        List<EventCalendarEntity> itemList = new List<EventCalendarEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_event_calendar ORDER BY turn";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            EventCalendarEntity entity = new EventCalendarEntity();
            entity.Turn = (int)row["turn"];
            if (row["year"] != null)
            {
                entity.Year = (int)row["year"];
            }
            if (row["month"] != null)
            {
                entity.Month = (int)row["month"];
            }
            if (row["week"] != null)
            {
                entity.Week = (int)row["week"];
            }
            if (row["day"] != null)
            {
                entity.Period = (string)row["period"];
            }
            entity.DisplayText = (string)row["display_text"];
            itemList.Add(entity);
        }

        return itemList;
    }

    /// <summary>
    /// Loads limit-break costs by point_id, four ints per row.
    /// </summary>
    private List<LimitBreakPointEntity> getLimitBreakPointList()
    {
        List<LimitBreakPointEntity> itemList = new List<LimitBreakPointEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_limit_break_point ORDER BY point_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            LimitBreakPointEntity entity = new LimitBreakPointEntity();
            entity.PointId = (int)row["point_id"];
            entity.First = (int)row["first"];
            entity.Second = (int)row["second"];
            entity.Third = (int)row["third"];
            entity.Fourth = (int)row["fourth"];
            itemList.Add(entity);
        }

        return itemList;
    }

    /// <summary>
    /// 守備レベルアップマスタを取得します。
    /// </summary>
    /// <returns>The defense levelup point list.</returns>
    private List<DefenseLevelupPointEntity> getDefenseLevelupPointList()
    {
        // position_id orders the rows but is not stored, so callers rely on list position; each
        // row gives one int per letter rank from F to S.
        List<DefenseLevelupPointEntity> itemList = new List<DefenseLevelupPointEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_defense_levelup_point ORDER BY position_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            DefenseLevelupPointEntity entity = new DefenseLevelupPointEntity();
            entity.F = (int)row["f"];
            entity.E = (int)row["e"];
            entity.D = (int)row["d"];
            entity.C = (int)row["c"];
            entity.B = (int)row["b"];
            entity.A = (int)row["a"];
            entity.S = (int)row["s"];
            itemList.Add(entity);
        }

        return itemList;
    }

    /// <summary>
    /// Loads tips by tips_id, each with its title, comment and the round needed to unlock it.
    /// </summary>
    private List<TipsEntity> getTipsList()
    {
        List<TipsEntity> itemList = new List<TipsEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_tips ORDER BY tips_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            TipsEntity entity = new TipsEntity();
            entity.TipsId = (int)row["tips_id"];
            entity.Title = (string)row["title"];
            entity.Comment = (string)row["comment"];
            entity.UnlockRound = (int)row["unlock_round"];
            itemList.Add(entity);
        }

        return itemList;
    }
    
    /// <summary>
    /// Loads tutorial pages by tutorial_id, with group_id and turn stored for callers to pick
    /// pages.
    /// </summary>
    private List<TutorialEntity> getTutorialList()
    {
        List<TutorialEntity> tutorialList = new List<TutorialEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_tutorial ORDER BY tutorial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            TutorialEntity entity = new TutorialEntity();
            entity.TutorialId = (int)row["tutorial_id"];
            entity.GroupId = (int)row["group_id"];
            entity.Title = (string)row["title"];
            entity.PicturePath = (string)row["picture_path"];
            entity.Turn = (int)row["turn"];
            tutorialList.Add(entity);
        }

        return tutorialList;
    }

    /// <summary>
    /// Loads match result rows by result_id. The columns named 0 to 4 hold five comment strings and
    /// are read by those literal names.
    /// </summary>
    private List<MatchResultEntity> getMatchResultlList()
    {
        List<MatchResultEntity> matchResultList = new List<MatchResultEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_match_result ORDER BY result_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            MatchResultEntity entity = new MatchResultEntity();
            entity.ResultId = (int)row["result_id"];
            entity.Result = (int)row["result"];
            entity.PointDifference = (int)row["point_difference"];
            entity.Point = (int)row["point"];
            entity.Comment_0 = (string)row["0"];
            entity.Comment_1 = (string)row["1"];
            entity.Comment_2 = (string)row["2"];
            entity.Comment_3 = (string)row["3"];
            entity.Comment_4 = (string)row["4"];
            entity.EnemyTeamCommentId = (int)row["enemy_team_comment_id"];
            matchResultList.Add(entity);
        }

        return matchResultList;
    }

    /// <summary>
    /// Loads CPU team details by team_id with the name, scoreboard name, five comments and a leader
    /// picture path.
    /// </summary>
    private List<CpuTeamDetailEntity> getCpuTeamDetailList()
    {
        List<CpuTeamDetailEntity> cpuTeamDetailList = new List<CpuTeamDetailEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_cpu_team_detail ORDER BY team_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            CpuTeamDetailEntity entity = new CpuTeamDetailEntity();
            entity.TeamId = (int)row["team_id"];
            entity.Name = (string)row["name"];
            entity.ScoreboardName = (string)row["scoreboard_name"];
            entity.Comment = (string)row["comment"];
            entity.CommentWin1 = (string)row["comment_win_1"];
            entity.CommentWin2 = (string)row["comment_win_2"];
            entity.CommentLose1 = (string)row["comment_lose_1"];
            entity.CommentLose2 = (string)row["comment_lose_2"];
            entity.LeaderPicturePath = (string)row["leader_picture_path"];
            cpuTeamDetailList.Add(entity);
        }

        return cpuTeamDetailList;
    }

    /// <summary>
    /// Loads score rows by score_id. Each of the columns 0 to 9 may be null, and a null becomes 0
    /// explicitly, so every row yields ten numeric scores.
    /// </summary>
    private List<MatchScoreEntity> getMatchScoreList()
    {
        List<MatchScoreEntity> matchScoreList = new List<MatchScoreEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_match_score ORDER BY score_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            MatchScoreEntity entity = new MatchScoreEntity();
            entity.ScoreId = (int)row["score_id"];
            entity.Damage = (double)row["damage"];
            if (row["0"] != null) { entity.Score_0 = (int)row["0"]; } else { entity.Score_0 = 0; }
            if (row["1"] != null) { entity.Score_1 = (int)row["1"]; } else { entity.Score_1 = 0; }
            if (row["2"] != null) { entity.Score_2 = (int)row["2"]; } else { entity.Score_2 = 0; }
            if (row["3"] != null) { entity.Score_3 = (int)row["3"]; } else { entity.Score_3 = 0; }
            if (row["4"] != null) { entity.Score_4 = (int)row["4"]; } else { entity.Score_4 = 0; }
            if (row["5"] != null) { entity.Score_5 = (int)row["5"]; } else { entity.Score_5 = 0; }
            if (row["6"] != null) { entity.Score_6 = (int)row["6"]; } else { entity.Score_6 = 0; }
            if (row["7"] != null) { entity.Score_7 = (int)row["7"]; } else { entity.Score_7 = 0; }
            if (row["8"] != null) { entity.Score_8 = (int)row["8"]; } else { entity.Score_8 = 0; }
            if (row["9"] != null) { entity.Score_9 = (int)row["9"]; } else { entity.Score_9 = 0; }
            matchScoreList.Add(entity);
        }

        return matchScoreList;
    }
    /// <summary>
    /// Loads manager message rows by serial_id, four message strings each.
    /// </summary>
    private List<ManagerMessageEntity> getManagerMessageList()
    {
        List<ManagerMessageEntity> managerMessageList = new List<ManagerMessageEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_manager_message ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            ManagerMessageEntity entity = new ManagerMessageEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.MessageReward = (string)row["message_reward"];
            entity.MessageYes1 = (string)row["message_yes1"]; 
            entity.MessageYes2 = (string)row["message_yes2"];
            entity.MessageNo = (string)row["message_no"];
         
            managerMessageList.Add(entity);
        }

        return managerMessageList;
    }
    /// <summary>
    /// Loads prefectures by serial_id with integer stat values for each stat and breaking ball.
    /// </summary>
    private List<PrefectureEntity> getPrefectureList()
    {

        List<PrefectureEntity> prefectureList = new List<PrefectureEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(dbFileName);
        string selectSql = "SELECT * FROM m_prefecture ORDER BY serial_id";
        DataTable result = sqlDB.ExecuteQuery(selectSql);

        foreach (DataRow row in result.Rows)
        {
            PrefectureEntity entity = new PrefectureEntity();
            entity.SerialId = (int)row["serial_id"];
            entity.Name = (string)row["name"];
            entity.Meet = (int)row["meet"];
            entity.Power = (int)row["power"];
            entity.Run = (int)row["run"];
            entity.Throw = (int)row["throw"];
            entity.Defensive = (int)row["defensive"];
            entity.Speed = (int)row["speed"];
            entity.Control = (int)row["control"];
            entity.Stamina = (int)row["stamina"];
            entity.Slider = (int)row["slider"];
            entity.Curve = (int)row["curve"];
            entity.Fork = (int)row["fork"];
            entity.Sinker = (int)row["sinker"];
            entity.Shoot = (int)row["shoot"];
            prefectureList.Add(entity);
        }

        return prefectureList;
    }


    /// <summary>
    /// 主キー * カラム定義リストに対応するデータを取得
    /// </summary>
    /// <param name="tableName">テーブル名</param>
    /// <param name="columnList">カラムリスト カラムリストのうち主キーに該当するものを参照</param>
    /// <param name="keys">主キーとなるカラムの値</param>
    /// <returns>カラムリスト、keys（キーが該当するデータはなかった場合、null）</returns>
    public Dictionary<string, object> SelectByKeys(string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> keys)
    {
        // Delegates to DbUtil with this class's file name, so callers never handle the file name;
        // the cached lists are not consulted.
        return DbUtil.SelectByKeys(dbFileName, tableName, columnList, keys);
    }
    /// <summary>
    /// テーブル更新関数
    /// </summary>
    /// <param name="tableName">テーブル名</param>
    /// <param name="columnList">カラムリスト</param>
    /// <param name="data">更新対象の情報を持ったDictionary</param>
    public void DataUpdate(string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> data)
    {
        // Writes through DbUtil, then rebuilds the three GameData member lists. The cached lists
        // of this class, MemberParametersList included, are not reloaded, so the rebuilt members
        // take their parameters from what Start read.
        DbUtil.Update(dbFileName, tableName, columnList, data);

        // DB更新したらGameData.Instance.FielderListを作り直す
        int i = 0;
        // The loop walks a copy so it can assign FielderList[i] in place; setting elements of the
        // list being enumerated would make its enumerator throw InvalidOperationException. i
        // supplies the index that foreach lacks.
        foreach (MemberData member in new List<MemberData>(GameData.Instance.FielderList))
        {
            // serial id minus one indexes the cached parameter list, so these parameters come from
            // the snapshot taken in Start.
            MemberParametersEntity memberParameters = this.getMemberParameters(member.SerialId);
            GameData.Instance.FielderList[i] = new MemberData(memberParameters, (member.Grade - 1)); // コンストラクタ引数のgradeは配列の添字なので-1する
            // The constructor receives only parameters and a grade index, so position and the
            // one-based grade are copied over from the old object. For Grade 3 the constructor
            // gets 2 and Grade is then set back to 3.
            GameData.Instance.FielderList[i].Position = member.Position;
            GameData.Instance.FielderList[i].Grade = member.Grade;
            i++;
        }

        // i is reset because each list is rebuilt from index 0; the pitcher and sub-member passes
        // repeat the fielder steps on their own lists.
        i = 0;
        foreach (MemberData member in new List<MemberData>(GameData.Instance.PitcherList))
        {
            MemberParametersEntity memberParameters = this.getMemberParameters(member.SerialId);
            GameData.Instance.PitcherList[i] = new MemberData(memberParameters, (member.Grade - 1)); // コンストラクタ引数のgradeは配列の添字なので-1する
            GameData.Instance.PitcherList[i].Position = member.Position;
            GameData.Instance.PitcherList[i].Grade = member.Grade;
            i++;
        }

        i = 0;
        foreach (MemberData member in new List<MemberData>(GameData.Instance.SubMember1List))
        {
            MemberParametersEntity memberParameters = this.getMemberParameters(member.SerialId);
            GameData.Instance.SubMember1List[i] = new MemberData(memberParameters, (member.Grade - 1)); // コンストラクタ引数のgradeは配列の添字なので-1する
            GameData.Instance.SubMember1List[i].Position = member.Position;
            GameData.Instance.SubMember1List[i].Grade = member.Grade;
            i++;
        }
    }
}
