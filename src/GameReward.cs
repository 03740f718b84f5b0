/*
 * Computes the amounts given by each kind of reward (SNS share, rewarded movie, stamina movie,
 * random event movie, manager event movie) and applies them to GameData. Point amounts scale a
 * fixed base by a bonus rate from DbData.RoundBonusList indexed by GameData.RoundCount. Once
 * RoundCount passes the end of that list, the last entry is used, so the list needs at least one
 * entry. Tickets and training levels are drawn by chance with UnityEngine.Random. A caller gathers
 * the four values from one kind's getters and hands them to GiveMovieReward, which changes
 * GameData but leaves saving to the caller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;

/// <summary>
/// ゲーム報酬クラス.
/// </summary>
public static class GameReward
{
	// SNSシェア報酬
	private const int snsSharePoint = 50;
	// 動画報酬
	private const int movieRewardPoint = 300;
	private const int movieRewardStamina = 20;
	// スタミナ回復動画報酬
	private const int staminaMovieRewardPoint = 300;
	private const int staminaMovieRewardStamina = 20;
	// 特別イベント動画報酬
	private const int randomEventMovieRewardPoint = 300;
	private const int randomEventMovieRewardStamina = 0;
	// マネージャーイベント動画報酬
	private const int managerEventMovieRewardPoint = 300;
	
	// SNSシェア報酬取得
    public static int GetSnsSharePoint()
    {
		// Unlike the movie rewards, round 0 also goes through the list and uses entry 0; the cast
		// truncates, so e.g. a rate of 1.5 gives 75.
		double bonusRate = ((SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count) ? SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateSns : SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count - 1].BonusRateSns);
		return (int)(GameReward.snsSharePoint * bonusRate);
	}
	public static int GetSnsShareTicket()
	{
		// Range with int bounds returns 0 to 99, so only a draw of 99 wins: 1 ticket in 100 draws.
		int lottery = UnityEngine.Random.Range (0, 100);
		if (lottery < 99) {
			return 0;
		}
		return 1;
	}
	
	// 動画報酬取得
	public static int GetMovieRewardPoint()
	{
		// Before the first round the base of 300 is returned without any bonus rate.
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount <= 0)
		{
			return GameReward.movieRewardPoint;
		}
		
		int resultPoint;
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count)
		{
			// E.g. a rate of 1.25 gives floor(375.0) = 375.
			resultPoint = (int) Math.Floor(movieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateMovie);
		}
		else
		{
			resultPoint = (int) Math.Floor(movieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count-1].BonusRateMovie);
		}
		return resultPoint;
	}
	public static int GetMovieRewardTicket()
	{
		int lottery = UnityEngine.Random.Range (0, 100);
		// Draws of 0 to 4 win, a 5 in 100 chance.
		if (lottery < 5) {
			return 1;
		}
		return 0;
	}
	public static int GetMovieRewardStamina()
	{
		return GameReward.movieRewardStamina;
	}
	public static int GetMovieRewardTrainingType()
	{
		int lottery = UnityEngine.Random.Range (0, 100);
		if (lottery < 5) {
			// A type already at NomalTrainingLevelMax is not redrawn; the method then returns -1,
			// the value GiveMovieReward reads as no training reward.
			int trainingType = UnityEngine.Random.Range (0, ConstValue.TrainingTypeCount);
			if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingType] < ConstValue.NomalTrainingLevelMax) {
				return trainingType;
			}
		}
		return -1;
	}
	
	// スタミナ回復動画報酬取得
	public static int GetStaminaMovieRewardPoint()
	{
		return GameReward.staminaMovieRewardPoint;
	}
	public static int GetStaminaMovieRewardTicket()
	{
		// The stamina movie never gives a ticket or a training level.
		return 0;
	}
	public static int GetStaminaMovieRewardStamina()
	{
		return GameReward.staminaMovieRewardStamina;
	}
	public static int GetStaminaMovieRewardTrainingType()
	{
		return -1;
	}
	
	// 特別イベント動画報酬取得
	public static int GetRandomEventMovieRewardPoint()
	{
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount <= 0)
		{
			return GameReward.randomEventMovieRewardPoint;
		}
		
		int resultPoint;
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count)
		{
			resultPoint = (int) Math.Floor(randomEventMovieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateMovie);
		}
		else
		{
			resultPoint = (int) Math.Floor(randomEventMovieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count-1].BonusRateMovie);
		}
		return resultPoint;
	}
	public static int GetRandomEventMovieRewardTicket()
	{
		int lottery = UnityEngine.Random.Range (0, 100);
		// Only a draw of 0 wins, a 1 in 100 chance; the training draw below uses the same odds.
		if (lottery < 1) {
			return 1;
		}
		return 0;
	}
	public static int GetRandomEventMovieRewardStamina()
	{
		return GameReward.randomEventMovieRewardStamina;
	}
	public static int GetRandomEventMovieRewardTrainingType()
	{
		int lottery = UnityEngine.Random.Range (0, 100);
		if (lottery < 1) {
			int trainingType = UnityEngine.Random.Range (0, ConstValue.TrainingTypeCount);
			if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingType] < ConstValue.NomalTrainingLevelMax) {
				return trainingType;
			}
		}
		return -1;
	}
	
	// マネージャーイベント動画報酬取得
	public static int GetManagerEventMovieRewardPoint()
	{
		// Manager and SkillId are used as 1-based indices into ManagerList and ManagerSkillList.
		// MovieRewardBonus is a percentage of the base: e.g. 150 gives floor(300 * 150 / 100) =
		// 450. That amount is then scaled by the round rate, like the other movie rewards.
		int managerMovieRewardPoint = (int) Math.Floor((double)(GameReward.managerEventMovieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList[SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.Manager-1].SkillId-1].MovieRewardBonus / 100.0f));
		
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount <= 0)
		{
			return managerMovieRewardPoint;
		}
		
		int resultPoint;
		if (SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count)
		{
			resultPoint = (int) Math.Floor((double)managerMovieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateMovie);
		}
		else
		{
			resultPoint = (int) Math.Floor((double)managerMovieRewardPoint * SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count-1].BonusRateMovie);
		}
		return resultPoint;
	}
	
	// 動画報酬 (ポイント・チケット・鮮度・練習レベル) を与え、与えたものの文を返す。保存は呼び出し側
	public static string GiveMovieReward(int point, int ticket, int stamina, int trainingType)
	{
		GameData gameData = SingletonMonoBehaviour<GameData>.Instance;
		gameData.Point += point;
		gameData.Ticket += ticket;
		// The ticket part of the message appears only when at least one ticket is given; points
		// are always listed, even when 0.
		string text = "動画広告視聴をして" + point + "ポイント" + (0 < ticket ? "、ちゅうせん券" + ticket + "枚" : "");
		if (trainingType != -1) {
			gameData.TrainingLevelList [trainingType]++;
			// The name array has six entries, so trainingType must be -1 or 0 to 5.
			text += "、" + new string[] { "打撃", "守備", "走りこみ", "座学", "遠投", "ピッチング" } [trainingType] + "練習レベル+1";
		}
		text += "を獲得しました。";
		// The recovery line is added only when AddStamina returns true, and it shows the amount
		// read from GetAddStamina.
		if (SingletonMonoBehaviour<StaminaController>.Instance.AddStamina (stamina)) {
			text += "\n鮮度が" + SingletonMonoBehaviour<StaminaController>.Instance.GetAddStamina + "回復しました。";
		}
		return text;
	}
}
