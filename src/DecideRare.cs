/*
 * Picks a rarity for one draw by rolling an integer from 0 to 99 and checking it against
 * cumulative rate thresholds from N up to SSR; UR takes whatever range is left. Ticket and Payment
 * draws read the rate row for the current lottery level, while FirstMember and Scout draws read
 * the row chosen by the current campaign.
 */
using UnityEngine;

public class DecideRare {
	public enum Rare {
		N,
		R,
		SR,
		SSR,
		UR,
	}
	
	public enum ScoutType {
		Ticket,
		Payment,
		FirstMember,
		Scout,
	}

	public Rare GetRare(ScoutType scoutType) {
		int rnd = UnityEngine.Random.Range (0, 100);

		if (scoutType == ScoutType.Ticket) {
			// LotteryLevel and the campaign ids count from 1, hence the − 1: level 1 reads row 0.
			LotteryEntity lottery = SingletonMonoBehaviour<DbData>.Instance.LotteryList [SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1];
			// For example, with N1 60, R1 25, SR1 10 and SSR1 4, the thresholds are 60, 85, 95 and
			// 99, so a roll of 96 gives SSR and a roll of 99 gives UR.
			if (rnd < lottery.N1) {
				return Rare.N;
			} else if (rnd < lottery.N1 + lottery.R1) {
				return Rare.R;
			} else if (rnd < lottery.N1 + lottery.R1 + lottery.SR1) {
				return Rare.SR;
			} else if (rnd < lottery.N1 + lottery.R1 + lottery.SR1 + lottery.SSR1) {
				return Rare.SSR;
			} else {
				return Rare.UR;
			}
		} else if (scoutType == ScoutType.Payment) {
			LotteryEntity lottery = SingletonMonoBehaviour<DbData>.Instance.LotteryList [SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1];
			if (rnd < lottery.N2) {
				return Rare.N;
			} else if (rnd < lottery.N2 + lottery.R2) {
				return Rare.R;
			} else if (rnd < lottery.N2 + lottery.R2 + lottery.SR2) {
				return Rare.SR;
			} else if (rnd < lottery.N2 + lottery.R2 + lottery.SR2 + lottery.SSR2) {
				return Rare.SSR;
			} else {
				return Rare.UR;
			}
		} else {
			LotteryRateEntity lottery = scoutType == ScoutType.FirstMember ? 
				SingletonMonoBehaviour<DbData>.Instance.LotteryRateList[SingletonMonoBehaviour<GameData>.Instance.NowCampaign.FirstMemberId - 1] : 
				SingletonMonoBehaviour<DbData>.Instance.LotteryRateList[SingletonMonoBehaviour<GameData>.Instance.NowCampaign.ScoutId - 1];
			
			if (rnd < lottery.N) {
				return Rare.N;
			} else if (rnd < lottery.N + lottery.R) {
				return Rare.R;
			} else if (rnd < lottery.N + lottery.R + lottery.SR) {
				return Rare.SR;
			} else if (rnd < lottery.N + lottery.R + lottery.SR + lottery.SSR) {
				return Rare.SSR;
			} else {
				return Rare.UR;
			}
		}
	}
}
