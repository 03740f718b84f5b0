/*
 * Applies turn-by-turn changes to the shared GameData singleton, reading master tables from the
 * DbData singleton. NextTurnWithLogic runs the per-turn pipeline: it ages and expires scout
 * candidates, rolls rot for roster members, may add scout candidates, a coach and a manager, and
 * turns pending limit-break records into notice strings. It then advances the turn counter and
 * saves. Scout candidates live in two parallel lists, ScoutList and ScoutMemberElapsedTurnList,
 * which every method here that edits them keeps index-aligned. Member parameters in DbData are
 * addressed as five consecutive rows per member id, one per rarity, at serial id id*5-4+rarity.
 * Other public methods handle the April intake, grade promotion, third-year removal, single draft
 * additions, and default or first-time data setup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Holds no state of its own. Every read and write goes through the GameData and DbData singletons,
/// so a change made here is seen by any caller that reads those instances afterwards.
/// </summary>
public static class GameDataUpdate {
	//次のターンに
	public static void NextTurn() {
		// Does the same turn bookkeeping as the tail of NextTurnWithLogic, without the scout, rot,
		// staff or limit-break steps.
		SingletonMonoBehaviour<GameData>.Instance.Turn++;
		// The clubroom counter only counts down while it is positive, so it stays at 0 once it
		// reaches it.
		if(0 < SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn) {//クラブルームのクールタイム
			SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn--;
		}
		// Decremented every turn with no lower bound, unlike the clubroom counter above.
		SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn--;

		// Cleared each turn, so the flag only ever describes the turn that is starting.
		SingletonMonoBehaviour<GameData>.Instance.IsReadTutorialThisTurn = false;

		// Persists once, after every field for the new turn has been set.
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	//次のターンに
	public static void NextTurnWithLogic() {
		// The order below matters. Scout aging runs before addMember, and all additions and checks
		// read Turn before it is incremented near the end. So unlock-turn tests and addMember's
		// Turn == 0 guard use the turn being closed, not the next one.
		Debug.Log("Call NextTurnWithLogic");
		//スカウト可能な選手の情報を一部更新
		if(0 < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count) {
			// Ages only the candidates already present. Because it runs before addMember,
			// candidates added this turn keep their full ScoutMemberElapsedTurn count.
			updateScoutMemberElapsedTurn();
		}
		//くさり判定
		if(!SingletonMonoBehaviour<GameData>.Instance.IsCheckRotInMatchScene) {
			// When IsCheckRotInMatchScene is set, CheckRot is skipped and the flag is cleared, so
			// the skip applies to this single turn only.
			CheckRot();
		} else {
			SingletonMonoBehaviour<GameData>.Instance.IsCheckRotInMatchScene = false;
		}

		//新しい選手追加（スカウト可能選手追加＆全体なら確率で監督、マネージャー追加）
		addMember();
		// Coach and manager additions roll independently of each other and of addMember, so one
		// turn can post up to three notices.
		addCoach();
		addManager();

		//限界突破状況のチェック
		setLimitBreakInfomation();

		// From here on the steps are identical to NextTurn.
		SingletonMonoBehaviour<GameData>.Instance.Turn++;
		if(0 < SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn) {//クラブルームのクールタイム
			SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn--;
		}
		SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn--;

		SingletonMonoBehaviour<GameData>.Instance.IsReadTutorialThisTurn = false;

		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// Decrements every remaining-turn entry by one, then drops the candidates whose count has
	/// reached zero or below. Example: counts [3, 1] become [2, 0], and the second candidate is
	/// removed from both lists.
	/// </summary>
	private static void updateScoutMemberElapsedTurn() {
		for(int i = 0 ; i < SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList.Count ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList[i]--;
		}
		checkScoutMemberElapsedTurn();
	}

	private static void checkScoutMemberElapsedTurn() {
		// Indexes are gathered in ascending order first, because removing items inside the foreach
		// would modify the list being enumerated and throw. Example: counts [2, 0, 1, -1] give
		// indexes [1, 3].
		List<int> deleteIndexlist = new List<int>();
		int listIndex = 0;
		foreach(int turn in SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList) {
			if(turn <= 0) {
				deleteIndexlist.Add(listIndex);
			}
			listIndex++;
		}

		// Deletes from the highest index down so earlier removals don't shift the indices still
		// pending.
		for(int i = deleteIndexlist.Count ; 0 < i ; i--) {
			// ScoutList is removed by element while the turn list is removed by index; both point
			// at the same position, which keeps the two lists paired.
			SingletonMonoBehaviour<GameData>.Instance.ScoutList.Remove(
				SingletonMonoBehaviour<GameData>.Instance.ScoutList[deleteIndexlist[i - 1]]);
			SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList.RemoveAt(deleteIndexlist[i - 1]);
		}
	}

	//選手追加
	private static void addMember() {
		// Rolls how many scout candidates to add, then builds a candidate pool. The pool is
		// CycleMemberList in random order, minus members picked up by the two star-member scans,
		// minus members whose first rarity row is not yet unlocked. It then draws members from
		// that pool and prepends them to the scout lists.
		Debug.Log("AddMember");
		//人数
		int rand = Random.Range(0, 100);
		int addMemberCount;
		bool addFlg = false;

		// rand is 0 to 99. Values 0-34 give 0 members (35%), 35-84 give 1 (50%), 85-96 give 2
		// (12%), and 97-99 give 3 (3%).
		if(rand < 35) {
			addMemberCount = 0;
		} else if(rand < 85) {
			addMemberCount = 1;
		} else if(rand < 97) {
			addMemberCount = 2;
		} else {
			addMemberCount = 3;
		}
		// Stored before the early return and before any draw. The rolled count is therefore
		// recorded even on turn 0 or when the pool runs dry, and it can exceed the number actually
		// added.
		SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount = addMemberCount;

		//追加可能人数がいなければ終了
		if(addMemberCount == 0 || SingletonMonoBehaviour<GameData>.Instance.Turn == 0) {
			return;
		}

		//ランダムに追加
		List<int> cycleMemberList = new List<int>();//ランダムに並び変えた選手リスト
		// Copied so that shuffling leaves GameData's CycleMemberList in its order; the real list
		// is only edited by removing drawn members further down.
		foreach(int item in SingletonMonoBehaviour<GameData>.Instance.CycleMemberList) {
			cycleMemberList.Add(item);
		}
		// Ordering by a fresh GUID per element gives a random permutation. Because the scans below
		// stop at a cap, this order decides which members land in the star lists.
		cycleMemberList = cycleMemberList.OrderBy(i => System.Guid.NewGuid()).ToList();

		List<int> starMemberIdList = new List<int>();
		List<int> usualMemberIdList = new List<int>();

		//星付いている選手を除く
		for(int starLoop = 0 ; starLoop < 2 ; starLoop++) {
			// LotteryLevel is used 1-based: level 1 reads LotteryList row 0.
			LotteryEntity lottery = SingletonMonoBehaviour<DbData>.Instance.LotteryList[SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1];

			//どっち洗っているかのリスト
			List<int> tmpMemberIdList = new List<int>();//ターゲットリスト（星付きか、通常の選手か）
			if(starLoop == 0) {
				tmpMemberIdList = starMemberIdList;
			} else {
				tmpMemberIdList = usualMemberIdList;
			}

			// Scanning stops once the chosen list holds 17 - StarMemberScoutCount ids. Example:
			// StarMemberScoutCount 5 caps each list at 12; a value of 17 or more collects nothing.
			for(int i = 0 ; i < cycleMemberList.Count && tmpMemberIdList.Count < 17 - SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount ; i++) {
				int memberId = cycleMemberList[i];
				// j walks the member's five rarity rows at serial ids memberId*5-4+j. For example,
				// memberId 3 covers rows 11 to 15.
				for(int j = 0 ; j < 5 ; j++) {
					int persent;
					switch(j) {
						case 0:
							persent = (starLoop == 0) ? lottery.N1 : lottery.N2;
							break;
						case 1:
							persent = (starLoop == 0) ? lottery.R1 : lottery.R2;
							break;
						case 2:
							persent = (starLoop == 0) ? lottery.SR1 : lottery.SR2;
							break;
						case 3:
							persent = (starLoop == 0) ? lottery.SSR1 : lottery.SSR2;
							break;
						default:
							persent = (starLoop == 0) ? lottery.UR1 : lottery.UR2;
							break;
					}

					// Any rarity with a non-zero rate whose row is not a star member (StarMember
					// != 1) ends the scan, and the member is not listed. Rarities rated 0 are
					// ignored. A member is therefore listed only when every rarity is either rated
					// 0 in this table or marked StarMember 1.
					if(persent != 0 && SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberId * 5 - 4 + j).StarMember != 1) {
						break;
					}


					// Reached only when none of the five rows caused a break.
					if(j == (5 - 1)) {
						tmpMemberIdList.Add(memberId);
					}
				}
			}
		}

		// Members found in either scan are removed from the pool, so both lists act as exclusions
		// for this scout.
		for(int starLoop = 0 ; starLoop < 2 ; starLoop++) {
			//どっち洗っているかのリスト
			List<int> tmpMemberIdList = new List<int>();//ターゲットリスト（星付きか、通常の選手か）
			if(starLoop == 0) {
				tmpMemberIdList = starMemberIdList;
			} else {
				tmpMemberIdList = usualMemberIdList;
			}


			foreach(int id in tmpMemberIdList) {
				if(cycleMemberList.Contains(id)) {
					cycleMemberList.Remove(id);
				}
			}
		}

		//スカウト解放済みでない選手を除く
		List<int> scoutableMemberIdList = new List<int>();
		foreach(int id in cycleMemberList) {
			// Unlocking is judged on the j = 0 row only; the unlock turn of the rarity actually
			// drawn is checked per draw below.
			int unlockTurn = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(id * 5 - 4).UnlockTurn;
			if(unlockTurn <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
				scoutableMemberIdList.Add(id);
			}
		}

		List<MemberData> tmpMemberList = new List<MemberData>();
		List<int> elapsedTurnList = new List<int>();


		// Each iteration adds at most one member. When the pool runs out, the loop breaks and
		// fewer than addMemberCount members are added.
		for(int i = 0 ; i < addMemberCount ; i++) {
			if(0 < scoutableMemberIdList.Count) {
				MemberData memberData = null;
				// A draw whose rarity row is still locked hits continue, which jumps to the while
				// test with memberData still null. Both the member and the rarity are then drawn
				// again. Because the pool was filtered on the j = 0 row, this repeats until a draw
				// lands on an unlocked rarity row.
				do {
					int id = Random.Range(0, scoutableMemberIdList.Count);

					List<MemberParametersEntity> parameterlist = new List<MemberParametersEntity>();
					for(int rareIndex = 0 ; rareIndex < 5 ; rareIndex++) {
						parameterlist.Add(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(scoutableMemberIdList[id] * 5 - 4 + rareIndex));
					}

					int grade;
					// Random.Range with int arguments excludes the maximum: Range(1, 3) yields 1
					// or 2, and Range(1, 4) yields 1 to 3. Grade 3 can only appear after
					// ThirdYearStartTurn.
					if(SingletonMonoBehaviour<GameData>.Instance.Turn <= ConstValue.SecondYearStartTurn) {
						grade = 1;
					} else if(SingletonMonoBehaviour<GameData>.Instance.Turn <= ConstValue.ThirdYearStartTurn) {
						grade = Random.Range(1, 3);
					} else {
						grade = Random.Range(1, 4);
					}

					int defaultGrowthRate = 0;

					DecideRare decideRare = new DecideRare();
					DecideRare.Rare rare = decideRare.GetRare(DecideRare.ScoutType.Scout);

					// The integer value of the drawn Rare is used directly as the row index 0 to 4
					// into the five collected rows.
					MemberParametersEntity drawnParameters = parameterlist[(int)rare];
					//レアリティの解放済みでなければやり直し
					if(SingletonMonoBehaviour<GameData>.Instance.Turn < drawnParameters.UnlockTurn) {
						continue;
					}

					// A member already stored on the team reuses its saved data; otherwise one is
					// built from the drawn row with growth rate 0. In both cases grade and
					// position are overwritten right after.
					var myTeamMemberData = SingletonMonoBehaviour<DbData>.Instance.GetMyTeamMember(drawnParameters.SerialId);
					if(myTeamMemberData != null) {
						MemberParametersEntity mpe = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(drawnParameters.SerialId);
						Debug.Log("Use Registered Data. SerialId : " + mpe.SerialId + " , Name : " + SingletonMonoBehaviour<DbData>.Instance.getMember(mpe.MemberId).Name);
						memberData = new MemberData(myTeamMemberData);
					} else {
						memberData = new MemberData(drawnParameters, defaultGrowthRate);
					}

					memberData.Grade = grade;
					memberData.Position = (int)MemberPosition.Waiting;

					tmpMemberList.Add(memberData);
					// Each new candidate starts with ScoutMemberElapsedTurn turns left, stored at
					// the same index as its MemberData.
					elapsedTurnList.Add(ConstValue.ScoutMemberElapsedTurn);

					// The drawn member moves from CycleMemberList to UsedMemberIdList and leaves
					// the local pool, so one call never draws the same member twice.
					SingletonMonoBehaviour<GameData>.Instance.UsedMemberIdList.Add(scoutableMemberIdList[id]);
					SingletonMonoBehaviour<GameData>.Instance.CycleMemberList.Remove(scoutableMemberIdList[id]);
					scoutableMemberIdList.Remove(scoutableMemberIdList[id]);
					if(!addFlg) {
						addFlg = true;
					}

				} while(memberData == null);
			} else {
				break;
			}


		}
		//未スカウトの選手を確認
		foreach(MemberData member in SingletonMonoBehaviour<GameData>.Instance.ScoutList) {
			tmpMemberList.Add(member);
		}
		foreach(int turn in SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList) {
			elapsedTurnList.Add(turn);
		}

		// The lists are replaced only when at least one member was drawn; otherwise the temporary
		// lists are dropped and GameData's scout lists stay as they were.
		if(addFlg) {
			SingletonMonoBehaviour<GameData>.Instance.ScoutList = tmpMemberList;
			SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList = elapsedTurnList;
			SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Add("勧誘できる選手が増えました。");
			SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = true;
			addFlg = false;
		}
	}

	//ドラフト選択時用に単一の選手の追加
	public static bool AddMember(int memberId) {
		// Adds one given member for the draft path, using the same grade and rarity rules as
		// addMember. It does not check CycleMemberList, the star lists or the member's unlock
		// turn. A locked rarity returns false instead of redrawing.
		List<MemberData> tmpMemberList = new List<MemberData>();
		List<int> elapsedTurnList = new List<int>();

		List<MemberParametersEntity> parameterlist = new List<MemberParametersEntity>();
		for(int rareIndex = 0 ; rareIndex < 5 ; rareIndex++) {
			parameterlist.Add(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberId * 5 - 4 + rareIndex));
		}

		int grade;
		if(SingletonMonoBehaviour<GameData>.Instance.Turn <= ConstValue.SecondYearStartTurn) {
			grade = 1;
		} else if(SingletonMonoBehaviour<GameData>.Instance.Turn <= ConstValue.ThirdYearStartTurn) {
			grade = Random.Range(1, 3);
		} else {
			grade = Random.Range(1, 4);
		}

		int defaultGrowthRate = 0;

		DecideRare decideRare = new DecideRare();
		DecideRare.Rare rare = decideRare.GetRare(DecideRare.ScoutType.Scout);

		MemberParametersEntity drawnParameters = parameterlist[(int)rare];
		// Returns before this method has touched any GameData list, so a false result leaves the
		// scout lists unchanged.
		if(SingletonMonoBehaviour<GameData>.Instance.Turn < drawnParameters.UnlockTurn) {
			return false;
		}

		MemberData memberData = null;

		var myTeamMemberData = SingletonMonoBehaviour<DbData>.Instance.GetMyTeamMember(drawnParameters.SerialId);
		if(myTeamMemberData != null) {
			MemberParametersEntity mpe = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(drawnParameters.SerialId);
			Debug.Log("Use Registered Data. SerialId : " + mpe.SerialId + " , Name : " + SingletonMonoBehaviour<DbData>.Instance.getMember(mpe.MemberId).Name);
			memberData = new MemberData(myTeamMemberData);
		} else {
			memberData = new MemberData(drawnParameters, defaultGrowthRate);
		}

		memberData.Grade = grade;
		memberData.Position = (int)MemberPosition.Waiting;

		tmpMemberList.Add(memberData);
		elapsedTurnList.Add(ConstValue.ScoutMemberElapsedTurn);

		SingletonMonoBehaviour<GameData>.Instance.UsedMemberIdList.Add(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberData.SerialId).MemberId);
		// List.Remove returns false and changes nothing when the id is not in CycleMemberList, so
		// a member outside the cycle is still added.
		SingletonMonoBehaviour<GameData>.Instance.CycleMemberList.Remove(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberData.SerialId).MemberId);

		//未スカウトの選手を確認
		foreach(MemberData member in SingletonMonoBehaviour<GameData>.Instance.ScoutList) {
			tmpMemberList.Add(member);
		}
		foreach(int turn in SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList) {
			elapsedTurnList.Add(turn);
		}

		SingletonMonoBehaviour<GameData>.Instance.ScoutList = tmpMemberList;
		SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList = elapsedTurnList;
		// While CanNewMemberScout is false, the first draft addition sets the count to 1 and posts
		// the notice. Later additions only raise the count, so the notice is posted once until the
		// flag is cleared.
		if(!SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout) {
			SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount = 1;
			SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Add("勧誘できる選手が増えました。");
			SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = true;
		} else {
			SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount++;
		}

		return true;
	}

	//監督追加
	private static void addCoach() {
		// Candidates are indexes 0 to CoachCount-1 that are not set in CycleCoachList, not already
		// flagged in CoachScoutList, and whose UnlockTurn is at or before the current turn. The
		// same index addresses both GameData lists and DbData.CoachList, so all three must hold at
		// least CoachCount entries.
		Debug.Log("AddCoach");
		List<int> addableList = new List<int>();

		//監督は、持っておらず、サイクル監督でも、スカウト可能な状態になってない監督の中で、解放ターンを超えているもの
		for(int i = 0 ; i < ConstValue.CoachCount ; i++) {
			if(!SingletonMonoBehaviour<GameData>.Instance.CycleCoachList[i] && !SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[i] && SingletonMonoBehaviour<DbData>.Instance.CoachList[i].UnlockTurn <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
				addableList.Add(i);
			}
		}

		if(0 < addableList.Count) {
			int rand = Random.Range(0, 100);
			// One 22% roll per call (rand 0-21 out of 0-99). A win always flags addableList[0],
			// the lowest qualifying index, so coaches become scoutable in table order, one at a
			// time.
			if(rand < 22) {
				SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[addableList[0]] = true;
				SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = true;
				SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Add("勧誘できる監督が増えました。");
			}
		}
	}

	//マネージャー追加
	private static void addManager() {
		// Applies the same candidate rules and the same 22% roll as addCoach to the manager lists.
		// The roll is made independently of the coach roll.
		Debug.Log("AddManager");
		List<int> addableList = new List<int>();
		//マネージャーは、持っておらず、サイクルマネージャーでも、スカウト可能な状態になってない監督の中で、解放ターンを超えているもの
		for(int i = 0 ; i < ConstValue.ManagerCount ; i++) {
			if(!SingletonMonoBehaviour<GameData>.Instance.CycleManagerList[i] && !SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[i] && SingletonMonoBehaviour<DbData>.Instance.ManagerList[i].UnlockTurn <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
				addableList.Add(i);
			}
		}

		if(0 < addableList.Count) {
			int rand = Random.Range(0, 100);
			if(rand < 22) {
				SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[addableList[0]] = true;
				SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = true;
				SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Add("勧誘できるマネージャーが増えました。");
			}
		}
	}

	/// <summary>
	/// Places up to three members drawn from the same filtered pool as addMember, using
	/// ScoutType.FirstMember rarity. Unlike addMember, the drawn rarity's unlock turn is not
	/// checked, and members go directly onto the roster lists instead of the scout lists.
	/// </summary>
	public static void AddAprilMembers() {
		//ランダムに追加
		List<int> cycleMemberList = new List<int>();//ランダムに並び変えた選手リスト
		foreach(int item in SingletonMonoBehaviour<GameData>.Instance.CycleMemberList) {
			cycleMemberList.Add(item);
		}
		cycleMemberList = cycleMemberList.OrderBy(i => System.Guid.NewGuid()).ToList();

		List<int> starMemberIdList = new List<int>();
		List<int> usualMemberIdList = new List<int>();

		//星付いている選手を除く
		for(int starLoop = 0 ; starLoop < 2 ; starLoop++) {
			LotteryEntity lottery = SingletonMonoBehaviour<DbData>.Instance.LotteryList[SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1];

			//どっち洗っているかのリスト
			List<int> tmpMemberIdList = new List<int>();//ターゲットリスト（星付きか、通常の選手か）
			if(starLoop == 0) {
				tmpMemberIdList = starMemberIdList;
			} else {
				tmpMemberIdList = usualMemberIdList;
			}

			for(int i = 0 ; i < cycleMemberList.Count && tmpMemberIdList.Count < 17 - SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount ; i++) {
				int memberId = cycleMemberList[i];
				for(int j = 0 ; j < 5 ; j++) {
					int persent;
					switch(j) {
						case 0:
							persent = (starLoop == 0) ? lottery.N1 : lottery.N2;
							break;
						case 1:
							persent = (starLoop == 0) ? lottery.R1 : lottery.R2;
							break;
						case 2:
							persent = (starLoop == 0) ? lottery.SR1 : lottery.SR2;
							break;
						case 3:
							persent = (starLoop == 0) ? lottery.SSR1 : lottery.SSR2;
							break;
						default:
							persent = (starLoop == 0) ? lottery.UR1 : lottery.UR2;
							break;
					}

					if(persent != 0 && SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberId * 5 - 4 + j).StarMember != 1) {
						break;
					}


					if(j == (5 - 1)) {
						tmpMemberIdList.Add(memberId);
					}
				}
			}
		}

		for(int starLoop = 0 ; starLoop < 2 ; starLoop++) {
			//どっち洗っているかのリスト
			List<int> tmpMemberIdList = new List<int>();//ターゲットリスト（星付きか、通常の選手か）
			if(starLoop == 0) {
				tmpMemberIdList = starMemberIdList;
			} else {
				tmpMemberIdList = usualMemberIdList;
			}


			foreach(int id in tmpMemberIdList) {
				if(cycleMemberList.Contains(id)) {
					cycleMemberList.Remove(id);
				}
			}
		}

		//スカウト解放済みでない選手を除く
		List<int> scoutableMemberIdList = new List<int>();
		foreach(int id in cycleMemberList) {
			MemberParametersEntity entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(id * 5 - 4);
			if(entity.UnlockTurn <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
				scoutableMemberIdList.Add(id);
			}
		}

		// Draws exactly three times unless the pool empties first, in which case the method
		// returns with fewer placed.
		for(int i = 0 ; i < 3 ; i++) {
			bool isRegistered = false;
			if(0 < scoutableMemberIdList.Count) {
				int id = Random.Range(0, scoutableMemberIdList.Count);

				List<MemberParametersEntity> parameterlist = new List<MemberParametersEntity>();
				for(int rareIndex = 0 ; rareIndex < 5 ; rareIndex++) {
					parameterlist.Add(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(scoutableMemberIdList[id] * 5 - 4 + rareIndex));
				}

				DecideRare decideRare = new DecideRare();
				DecideRare.Rare rare = decideRare.GetRare(DecideRare.ScoutType.FirstMember);

				MemberParametersEntity drawnParameters;
				// Maps each Rare value to its row with an explicit switch; any value other than N,
				// R, SR or SSR takes the fifth row.
				switch(rare) {
					case DecideRare.Rare.N:
						drawnParameters = parameterlist[0];
						break;
					case DecideRare.Rare.R:
						drawnParameters = parameterlist[1];
						break;
					case DecideRare.Rare.SR:
						drawnParameters = parameterlist[2];
						break;
					case DecideRare.Rare.SSR:
						drawnParameters = parameterlist[3];
						break;
					default:
						drawnParameters = parameterlist[4];
						break;
				}

				MyTeamEntity entityData = SingletonMonoBehaviour<DbData>.Instance.GetMyTeamMember(drawnParameters.SerialId);
				if(entityData != null) {
					isRegistered = true;
					Debug.Log("Use Registered Data. SerialId : " + drawnParameters.SerialId + " , Name : " + SingletonMonoBehaviour<DbData>.Instance.getMember(drawnParameters.MemberId).Name);
				}

				// Each member goes to the first list with room: SubMember1List up to
				// SubMemberCount, then SubMember2List up to Sub2MemberCount, otherwise
				// DeleteMemberList. Room is rechecked for every member, so one call can split the
				// three across lists.
				if(SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count < ConstValue.SubMemberCount) {
					if(isRegistered) {
						SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(new MemberData(entityData));
					} else {
						SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(new MemberData(drawnParameters, 0));
					}
					// The member just added is the last element, so Count - 1 addresses it for the
					// grade and position writes.
					SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1].Grade = 1;
					SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1].Position = 10;
				} else if(SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count < ConstValue.Sub2MemberCount) {
					if(isRegistered) {
						SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(new MemberData(entityData));
					} else {
						SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(new MemberData(drawnParameters, 0));
					}
					SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1].Grade = 1;
					SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1].Position = (int)MemberPosition.Waiting;
				} else {
					if(isRegistered) {
						SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(new MemberData(entityData));
					} else {
						SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(new MemberData(drawnParameters, 0));
					}
					SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1].Grade = 1;
					SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1].Position = (int)MemberPosition.Waiting;
				}

				// As in addMember, the drawn id moves to UsedMemberIdList and out of both
				// CycleMemberList and the local pool.
				SingletonMonoBehaviour<GameData>.Instance.UsedMemberIdList.Add(scoutableMemberIdList[id]);
				SingletonMonoBehaviour<GameData>.Instance.CycleMemberList.Remove(scoutableMemberIdList[id]);
				scoutableMemberIdList.Remove(scoutableMemberIdList[id]);
			} else {
				return;
			}
		}
	}

	//卒業していない3年生スカウト削除＆卒業済みの選手を補欠2に移動
	public static void LeaveGrade3Members() {
		//3年生を未スカウトリストから削除
		if(0 < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count) {
			//同時削除対策で削除予定のindexをリストに保存して後から削除
			List<int> deleteIndexList = new List<int>();

			int i = 0;
			foreach(MemberData member in SingletonMonoBehaviour<GameData>.Instance.ScoutList) {
				// Any grade of 3 or more marks the candidate, and its paired turn entry is removed
				// along with it.
				if(3 <= member.Grade) {
					deleteIndexList.Add(i);
				}
				i++;
			}

			if(deleteIndexList.Count != 0) {
				// j runs downward so higher indexes go first and the lower pending indexes stay
				// valid. Example: indexes [0, 2] remove position 2 and then position 0.
				for(int j = deleteIndexList.Count - 1 ; 0 <= j ; j--) {
					SingletonMonoBehaviour<GameData>.Instance.ScoutList.Remove(SingletonMonoBehaviour<GameData>.Instance.ScoutList[deleteIndexList[j]]);
					SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList.RemoveAt(deleteIndexList[j]);
				}
			}
		}

		// Runs on every call, whether or not any scout candidate was removed.
		AutoSortMembers autoSort = new AutoSortMembers();
		autoSort.AutoSortWhenLeaveGrade3members();
	}

	//メンバーの学年準備
	public static void PromotionMembers() {
		//マイチーム
		for(int fieldIndex = 0 ; fieldIndex < 5 ; fieldIndex++) {
			// fieldIndex 0 to 4 selects fielders, pitchers, sub 1, sub 2 and scout candidates.
			// targetList aliases the GameData list, so grade changes are applied in place.
			List<MemberData> targetList = new List<MemberData>();
			switch(fieldIndex) {
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
				case 4:
					targetList = SingletonMonoBehaviour<GameData>.Instance.ScoutList;
					break;
			}

			//誰もいない場合はスルー
			if(targetList.Count == 0) {
				continue;
			}

			foreach(MemberData md in targetList) {
				// Grades advance by one and stop at 3: 1 becomes 2, 2 becomes 3, and 3 stays 3.
				// Nothing is saved here.
				md.Grade = (3 == md.Grade) ? 3 : md.Grade + 1;
			}
		}
	}

	//くさり判定
	public static void CheckRot() {
		// Rolls rot for every member of the four roster lists; scout candidates are not included.
		// It reads PreRot and writes Rot, so one call moves a member at most one stage, from 0 to
		// 1 or from 1 to 2. Members with any other PreRot are left alone.
		Debug.Log("CheckRot : Turn" + SingletonMonoBehaviour<GameData>.Instance.Turn);
		//くさり判定
		for(int fieldIndex = 0 ; fieldIndex < 4 ; fieldIndex++) {
			List<MemberData> targetList = new List<MemberData>();
			switch(fieldIndex) {
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
			}

			//補欠や投手が誰もいない場合はスルー
			if(0 < targetList.Count) {
				foreach(MemberData md in targetList) {
					MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(md.SerialId);
					if(md.PreRot == 0) {//くさり０の場合
						double rotRate = 3d;
						// A base of 3 is scaled by the member's RotRate as a fraction, plus the
						// staff correction, which is recomputed for every member. Example: RotRate
						// 100 with neutral staff gives 3.0, so rand 0-2 hits (3%). A coach skill
						// RotRate of 150 adds 0.5, giving 4.5, so rand 0-4 hits (5%).
						float correctRotRat = (float)rotRate * (((float)memberEntity.RotRate / 100f) + (getStaffRotCorrectValue()));
						// rand is an int compared with a float threshold, so a threshold of 0 or
						// below never triggers.
						int rand = Random.Range(0, 100);
						//くさり判定
						if(rand < correctRotRat) {
							md.Rot = 1;
							// Stage-1 notices go to RotInfomation2List, while stage-2 notices go
							// to RotInfomationList.
							SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List.Add(memberEntity.Name + "がくさりかけになりました。");
						}
					} else if(md.PreRot == 1) {//くさり１の場合
						// The step from stage 1 to stage 2 is a flat 50%, unaffected by the
						// member's RotRate or by the staff.
						int rand = Random.Range(0, 100);
						if(rand < 50) {
							md.Rot = 2;
							SingletonMonoBehaviour<GameData>.Instance.RotInfomationList.Add(memberEntity.Name + "がくさりました。");
						}
					}
				}
			}
		}
	}

	//監督・マネージャーによるくさり確率補正取得
	private static float getStaffRotCorrectValue() {
		// Sums (RotRate - 100) / 100 for the current coach's skill and the current manager's
		// skill, so 100 is neutral. Coach, Manager and SkillId are used 1-based, hence each - 1.
		// Example: coach skill 80 and manager skill 130 give -0.2 + 0.3 = 0.1.
		float value = 0;
		float skillValue = 0;
		//監督
		for(int companyIndex = 0 ; companyIndex < 2 ; companyIndex++) {
			switch(companyIndex) {
				case 0:
					skillValue = SingletonMonoBehaviour<DbData>.Instance.CoachSkillList[SingletonMonoBehaviour<DbData>.Instance.CoachList[SingletonMonoBehaviour<GameData>.Instance.Coach - 1].SkillId - 1].RotRate;
					value += (skillValue - 100) / 100;
					break;
				case 1:
					skillValue = SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList[SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.Manager - 1].SkillId - 1].RotRate;
					value += (skillValue - 100) / 100;
					break;
			}
		}

		return value;
	}

	//限界突破情報
	private static void setLimitBreakInfomation() {
		// LimitBreakMemberSerialIdList and LimitBreakMemberStatusTypeList are parallel lists:
		// limitBreakInfomationLoopCount pairs each serial id with the status type at the same
		// position.
		if(0 < SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList.Count) {
			//同名で複数出力されるのを防ぐため今保存しているグローバル変数リストをローグルリストに保存してグローバル変数は初期化
			int limitBreakInfomationLoopCount = 0;
			foreach(int id in SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList) {
				for(int fieldIndex = 0 ; fieldIndex < 4 ; fieldIndex++) {
					//マイチーム、サブ１・２から選手をそれぞれチェック
					List<MemberData> limitBreakTargetMemberList = new List<MemberData>();
					switch(fieldIndex) {
						case 0:
							limitBreakTargetMemberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
							break;
						case 1:
							limitBreakTargetMemberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
							break;
						case 2:
							limitBreakTargetMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
							break;
						default:
							limitBreakTargetMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
							break;
					}

					// The break ends only the search of the current roster list, so the same
					// serial id is still looked up in the remaining lists.
					foreach(MemberData memberData in limitBreakTargetMemberList) {
						if(id == memberData.SerialId) {
							// No notice is posted for a member at Rot 2. Otherwise IsCanLimitBreak
							// decides for the paired status type.
							if(memberData.Rot != 2 && memberData.IsCanLimitBreak(SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList[limitBreakInfomationLoopCount])) {
								MemberParametersEntity parameterEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberData.SerialId);
								SingletonMonoBehaviour<GameData>.Instance.LimitBreakImfomationList.Add(SingletonMonoBehaviour<DbData>.Instance.getMember(parameterEntity.MemberId).Name + "の" + parameterEntity.GetStatusName((int)SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList[limitBreakInfomationLoopCount]) + "が限界突破可能になりました。");
							}
							break;
						}
					}
				}

				limitBreakInfomationLoopCount++;
			}

			// Both lists are replaced together, so they stay the same length for the pairing on
			// the next call.
			SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList = new List<int>();
			SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList = new List<MemberParametersEntity.StatusType>();
		}
	}

	//デフォルトデータ
	public static void SetDefaultGameData() {
		// Resets round-level state: rosters, staff, cycle and scout lists, flags, notices and
		// display modes. It also folds pending login and bonus training points into fresh training
		// levels. Point is added to rather than cleared, tickets are untouched, and no save is
		// made here.
		SingletonMonoBehaviour<GameData>.Instance.LotteryAdjustment = ConstValue.FirstLotteryAdjustment;
		SingletonMonoBehaviour<GameData>.Instance.LotteryLevelCtyleCount = 0;

		SingletonMonoBehaviour<GameData>.Instance.FielderList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.PitcherList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.SubMember1List = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.SubMember2List = new List<MemberData>();

		// Coach and Manager id 1 maps to list index 0 elsewhere. Setting CycleCoachList[0] and
		// CycleManagerList[0] below keeps that index out of the addCoach and addManager
		// candidates.
		SingletonMonoBehaviour<GameData>.Instance.Coach = 1;
		if(!SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[0]) {
			SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[0] = true;
		}
		SingletonMonoBehaviour<GameData>.Instance.Manager = 1;
		if(!SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[0]) {
			SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[0] = true;
		}

		SingletonMonoBehaviour<GameData>.Instance.CycleMemberList = new List<int>();
		SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount = 0;
		SingletonMonoBehaviour<GameData>.Instance.CycleCoachList = new List<bool>();
		SingletonMonoBehaviour<GameData>.Instance.CycleManagerList = new List<bool>();

		SingletonMonoBehaviour<GameData>.Instance.CoachScoutList = new List<bool>();
		SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList = new List<bool>();
		// Rebuilt with exactly CoachCount entries, which addCoach relies on when it indexes from 0
		// to CoachCount-1.
		for(int i = 0 ; i < ConstValue.CoachCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.CycleCoachList.Add(false);
			SingletonMonoBehaviour<GameData>.Instance.CoachScoutList.Add(false);
		}
		SingletonMonoBehaviour<GameData>.Instance.CycleCoachList[0] = true;
		for(int i = 0 ; i < ConstValue.ManagerCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.CycleManagerList.Add(false);
			SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList.Add(false);
		}
		SingletonMonoBehaviour<GameData>.Instance.CycleManagerList[0] = true;

		SingletonMonoBehaviour<GameData>.Instance.ScoutList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList = new List<MemberData>();

		//イベントを見たかどうか
		SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList = new List<bool>();
		for(int i = 0 ; i < 32 ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList.Add(false);
		}

		//練習レベル初期化
		SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList = new List<int>();
		// Every training type starts again at level 1 before any bonus is applied.
		for(int i = 0 ; i < ConstValue.TrainingTypeCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList.Add(1);
		}

		//ログインでもらった施設共鳴に加算
		if(SingletonMonoBehaviour<GameData>.Instance.LoginBonusFacilityPoint != 0) {
			for(int i = 0 ; i < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList.Count ; i++) {
				// Login facility points are added to each level, capped at NomalTrainingLevelMax,
				// and then zeroed so they apply only once. Example with a cap of 5: level 1 plus 3
				// points gives 4, and level 1 plus 6 points gives 5.
				if(SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] + SingletonMonoBehaviour<GameData>.Instance.LoginBonusFacilityPoint <= ConstValue.NomalTrainingLevelMax) {
					SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] += SingletonMonoBehaviour<GameData>.Instance.LoginBonusFacilityPoint;
				} else {
					SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] = ConstValue.NomalTrainingLevelMax;
				}
			}
			SingletonMonoBehaviour<GameData>.Instance.LoginBonusFacilityPoint = 0;
		}

		//ログインでもらったポイントに加算
		if(SingletonMonoBehaviour<GameData>.Instance.LoginBonusPoint != 0) {
			// Login bonus points move into Point and are then zeroed, so they are credited once.
			SingletonMonoBehaviour<GameData>.Instance.Point += SingletonMonoBehaviour<GameData>.Instance.LoginBonusPoint;
			SingletonMonoBehaviour<GameData>.Instance.LoginBonusPoint = 0;
		}

		//共同効果加算
		for(int facilityIndex = 0 ; facilityIndex < ConstValue.TrainingTypeCount ; facilityIndex++) {
			// Applied after the login points and capped at PaymentTrainingLevelMax instead.
			// BonusTrainingLevelUpPointList is read here before being rebuilt, so it must already
			// hold TrainingTypeCount entries.
			if(SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[facilityIndex] + SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList[facilityIndex] <= ConstValue.PaymentTrainingLevelMax) {
				SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[facilityIndex] += SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList[facilityIndex];
			} else {
				SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[facilityIndex] = ConstValue.PaymentTrainingLevelMax;
			}
		}

		// Rebuilt as zeros so the bonus just applied is not added again.
		SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList = new List<int>();
		for(int i = 0 ; i < ConstValue.TrainingTypeCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList.Add(0);
		}

		//成績
		SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList = new List<int>();
		// i runs from 0 to 10 inclusive, giving 11 entries.
		for(int i = 0 ; i <= 10 ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList.Add(0);
		}

		//次回対戦開始時フラグ
		SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = false;
		// Team and draft selections are reset to -1 rather than 0.
		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId = -1;
		SingletonMonoBehaviour<GameData>.Instance.IsSetDefaultMemberData = false;
		SingletonMonoBehaviour<GameData>.Instance.IsSelectDefaultTeam = false;
		SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = false;
		SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = false;
		SingletonMonoBehaviour<GameData>.Instance.IsMatchWin = false;
		SingletonMonoBehaviour<GameData>.Instance.IsCheckRotInMatchScene = false;
		SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;
		SingletonMonoBehaviour<GameData>.Instance.IsMoveMatchScene = false;
		SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent = false;
		SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember = false;
		SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId = -1;
		SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex = -1;
		SingletonMonoBehaviour<GameData>.Instance.IsGetLastBonus = false;
		SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter = false;
		SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook = false;
		SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine = false;
		SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint = 0;

		SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
		SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;

		SingletonMonoBehaviour<GameData>.Instance.IsSetGameCenterScore = false;//ゲームセンタースコア送信フラグ
		SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList = new List<int>();
		SingletonMonoBehaviour<GameData>.Instance.FirstEnterClubroomTime = null;//開始直後にクラブルームに入った時間
		SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn = 0;//クラブルームのクールタイム残りターン

		//再生、残りターン、未再生リストチェック用の前回値
		SingletonMonoBehaviour<GameData>.Instance.PreShowMovieTime = null;
		SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn = 0;
		SingletonMonoBehaviour<GameData>.Instance.ShowTutorial = false;

		SingletonMonoBehaviour<GameData>.Instance.MatchResultList = new List<bool>();
		// Sized from MatchTurnList, so that list has to be filled before this runs.
		for(int i = 0 ; i < SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.Count ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MatchResultList.Add(false);
		}

		SingletonMonoBehaviour<GameData>.Instance.EventList = new List<EventEntity>();

		SingletonMonoBehaviour<GameData>.Instance.IsGotoDraftScene = false;
		SingletonMonoBehaviour<GameData>.Instance.UsedMemberIdList = new List<int>();

		SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;

		SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;

		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;

		SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;

		SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;

		SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList = new List<int>();
		SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList = new List<MemberParametersEntity.StatusType>();

		SingletonMonoBehaviour<GameData>.Instance.DraftMember = null;
		SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex = -1;

		SingletonMonoBehaviour<GameData>.Instance.IsReadTutorialThisTurn = false;

		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

		SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = false;

		SingletonMonoBehaviour<GameData>.Instance.RotInfomationList = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.LimitBreakImfomationList = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount = 0;

		SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.EnemySubList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.EnemySub2List = new List<MemberData>();

		SingletonMonoBehaviour<GameData>.Instance.ItemPopupTimeList = new List<System.DateTime?>();
	}

	//最初のゲーム初期データ
	public static void SetFirstTimeData() {
		// Sets up a new save: tickets, the starting team, collection lists, audio flags, stamina,
		// tutorial and CPU-match unlocks, and ends with a save.
		SingletonMonoBehaviour<GameData>.Instance.Ticket = ConstValue.FirstHaveTicket;
		SingletonMonoBehaviour<GameData>.Instance.Ticket2 = ConstValue.FirstHaveTicket2;
		SingletonMonoBehaviour<GameData>.Instance.LotteryAdjustment = ConstValue.FirstLotteryAdjustment;
		List<MemberData> tmpMemberList = new List<MemberData>();
		int firstMemberSerialId = ConstValue.DefaultMyTeamStartId;
		// i runs from DefaultMyTeamStartId - 1 up to DefaultMyTeamEndId - 1, taking
		// MemberParametersList entries by their 1-based position from start to end. Example: start
		// 1 and end 3 read indexes 0, 1 and 2.
		for(int i = firstMemberSerialId - 1, cnt = ConstValue.DefaultMyTeamEndId ; i < cnt ; i++) {
			tmpMemberList.Add(new MemberData(SingletonMonoBehaviour<DbData>.Instance.MemberParametersList[i], 0));
		}

		//野手、投手、補欠1に初期配置
		int tmpMemberListCount = 0;
		// Starting members are dealt in order: the first FielderMemberCount to fielders, the next
		// PitcherMemberCount to pitchers, then SubMemberCount to sub 1. The id range must hold at
		// least their sum, or the list indexer throws.
		for(int i = 0 ; i < ConstValue.FielderMemberCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Add(tmpMemberList[tmpMemberListCount]);
			tmpMemberListCount++;
		}
		for(int i = 0 ; i < ConstValue.PitcherMemberCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Add(tmpMemberList[tmpMemberListCount]);
			tmpMemberListCount++;
		}
		for(int i = 0 ; i < ConstValue.SubMemberCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Add(tmpMemberList[tmpMemberListCount]);
			tmpMemberListCount++;
		}

		// Sorting runs only after all starting members have been placed.
		AutoSortMembers autoSort = new AutoSortMembers();
		autoSort.AutoSortStart((int)TeamId.Home);

		SingletonMonoBehaviour<GameData>.Instance.Turn = 0;

		SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList = new List<bool>();
		for(int i = 0 ; i < ConstValue.MemberCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList.Add(false);
		}

		//部員ガチャコレクション
		List<bool> tmpList = new List<bool>();
		// Each of the four Code lists gets 32 false entries appended to whatever it already holds;
		// the lists are not recreated here.
		for(int collectionIndex = 0 ; collectionIndex < 4 ; collectionIndex++) {
			switch(collectionIndex) {
				case 0:
					tmpList = SingletonMonoBehaviour<GameData>.Instance.Code_0List;
					break;
				case 1:
					tmpList = SingletonMonoBehaviour<GameData>.Instance.Code_1List;
					break;
				case 2:
					tmpList = SingletonMonoBehaviour<GameData>.Instance.Code_2List;
					break;
				case 3:
					tmpList = SingletonMonoBehaviour<GameData>.Instance.Code_3List;
					break;
			}

			for(int i = 0 ; i < 32 ; i++) {
				tmpList.Add(false);
			}
		}

		SingletonMonoBehaviour<GameData>.Instance.IsFirstPlay = false;
		SingletonMonoBehaviour<GameData>.Instance.PlayBGM = true;
		SingletonMonoBehaviour<GameData>.Instance.PlaySE = true;
		SingletonMonoBehaviour<GameData>.Instance.RoundCount = 0;
		// RoundCount 0 selects the first MaxFreshnessList row, and current stamina starts full at
		// that maximum.
		SingletonMonoBehaviour<GameData>.Instance.MaxStamina = SingletonMonoBehaviour<DbData>.Instance.MaxFreshnessList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].MaxFreshness;
		SingletonMonoBehaviour<GameData>.Instance.CurrentStamina = SingletonMonoBehaviour<DbData>.Instance.MaxFreshnessList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].MaxFreshness;

		SingletonMonoBehaviour<GameData>.Instance.TutorialUnlockList = new List<bool>();
		for(int i = 0 ; i < ConstValue.TutorialUnlockListCount ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.TutorialUnlockList.Add(false);
		}

		SingletonMonoBehaviour<GameData>.Instance.MatchResultList = new List<bool>();
		for(int i = 0 ; i < SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.Count ; i++) {
			SingletonMonoBehaviour<GameData>.Instance.MatchResultList.Add(false);
		}

		SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList = new List<bool>();
		for(int i = 0 ; i < ConstValue.CpuTeamCount ; i++) {
			// Only the first CPU team starts unlocked.
			if(i == 0) {
				SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList.Add(true);
			} else {
				SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList.Add(false);
			}
		}

		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	//全ゲームデータ初期化
	public static void ResetRoundData(TakeOverType type) {
		// Changes Turn and one other field and makes no save. Reset zeroes Point; any other type
		// clears IsContinue and keeps Point.
		SingletonMonoBehaviour<GameData>.Instance.Turn = 0;
		if(type == TakeOverType.Reset) {
			//次開かないから通貨は初期化
			SingletonMonoBehaviour<GameData>.Instance.Point = 0;
		} else {
			//続きから禁止
			SingletonMonoBehaviour<GameData>.Instance.IsContinue = false;
		}

	}
	/// <summary>
	/// Chooses what ResetRoundData clears besides Turn: Reset clears Point, and Ending clears
	/// IsContinue.
	/// </summary>
	public enum TakeOverType {
		/// <summary>
		/// エンディング
		/// </summary>
		Ending,
		/// <summary>
		/// リセット
		/// </summary>
		Reset,
	}
}
