/*
 * Advances a member's limit-break grid by one step for each stat the member may boost. The 52
 * flags of LimitterStatusList form 13 groups of four, one per stat in the order Meet, Power, Run,
 * Throw, Defense, Speed, Control, Stamina, Slider, Curve, Fork, Sinker, Shoot. A first pass turns
 * each group into the index of the step to unlock, and a second pass, gated per stat by
 * IsCanUseSeasoning, copies that step's value from the member's MemberParametersEntity into
 * StatusList and sets the flag. updateMember is returned after these writes.
 */
using UnityEngine;

/// <summary>
/// Has no fields; each call works only on the member passed in and the DbData singleton.
/// </summary>
public class LimitBreak
{
	/// <summary>
	/// オート強化完了時のメンバーを返却.
	/// </summary>
	/// <returns>オート強化完了時のメンバー.</returns>
	public MemberData CompulsoryExpExchange( MemberData updateMember )
	{                    
		// The row is fetched by the member's SerialId; its fields named after each stat with
		// suffixes 1 to 4 supply the value written for steps 0 to 3.
		MemberParametersEntity limitBreakEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters( updateMember.SerialId );

		//現在のメンバーの能力値マス、リミブレマスの解放状況から強化データを作成する
		int[] nextStep     = {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		// Counts unlocked flags seen so far in the current group and is reset whenever a group is
		// closed.
		int consecutiveNum = 0;
		// Flag index is 4 × stat slot + step, so Run (slot 2) step 3 is flag 10, and i / 4 gives
		// the slot in nextStep.
		for( int i = 0; i < 52; ++i ){
			// The first locked flag fixes the next step. Example: flags T,T,F,T give nextStep = 2, and
			// the unlocked flag after the gap is ignored.
			if( updateMember.LimitterStatusList[ i ] == false )
			{
				nextStep[ i/4 ] = consecutiveNum;
				consecutiveNum = 0;
				// Jumping to the group's last index lets ++i land on the next group's first flag:
				// at i = 5 the jump is 3 - 1 = 2, so i becomes 7 and then 8.
				i += 3 - i % 4;
			}
			else if( i%4 == 3 )
			{
				// This branch is reached only when all four flags of the group are set, since an
				// earlier false jumps past it. A full group therefore gets 3, the same as T,T,T,F,
				// and the second pass writes the fourth-step value again with its flag already
				// true.
				nextStep[i/4]  = 3;
				consecutiveNum = 0;
				// Here i % 4 is 3, so the jump adds nothing and the loop's ++i alone moves to the
				// next group.
				i += 3 - i % 4;
			}
			else
			{
				// Only flags at positions 0 to 2 reach here, so consecutiveNum never exceeds 3.
				consecutiveNum += 1;
			}
		}

		//実際に強化を行う部分
		for( int i = 0; i < 13; ++i )
		{
			// The switch maps slot i to its stat type and parameter fields; every case has the
			// same shape and differs only in the stat and the flag range 4i to 4i + 3.
			switch ( i )
			{
				case 0:
					// When IsCanUseSeasoning is false for a stat, neither StatusList nor any flag
					// of that stat changes.
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Meet ) )	//該当ステータスの調味料が使われているか
					{
						// Step n writes the entity's value for step n + 1 and sets flag 4i + n, so
						// one call advances each allowed stat by at most one step. Example: Meet
						// flags T,F,F,F give nextStep 1, StatusList[0] = Meet2 and flag 1 set.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]         = limitBreakEntity.Meet1;
								updateMember.LimitterStatusList[0] = true;
								break;
							case 1:
								updateMember.StatusList[i]         = limitBreakEntity.Meet2;
								updateMember.LimitterStatusList[1] = true;
								break;
							case 2:
								updateMember.StatusList[i]         = limitBreakEntity.Meet3;
								updateMember.LimitterStatusList[2] = true;
								break;
							case 3: 
								updateMember.StatusList[i]         = limitBreakEntity.Meet4;
								updateMember.LimitterStatusList[3] = true;
								break;
							default: break;
						}
					}
					break;
				
				case 1:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Power ) )		//該当ステータスの調味料が使われているか
					{
						// Power uses flags 4 to 7: with flags T,T,F,F nextStep is 2, so
						// StatusList[1] becomes Power3 and flag 6 is set.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]         = limitBreakEntity.Power1;
								updateMember.LimitterStatusList[4] = true;
								break;
							case 1:
								updateMember.StatusList[i]         = limitBreakEntity.Power2;
								updateMember.LimitterStatusList[5] = true;
								break;
							case 2:
								updateMember.StatusList[i]         = limitBreakEntity.Power3;
								updateMember.LimitterStatusList[6] = true;
								break;
							case 3: 
								updateMember.StatusList[i]         = limitBreakEntity.Power4;
								updateMember.LimitterStatusList[7] = true;
								break;
							default: break;
						}
					}
					break;

				case 2:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Run ) )		//該当ステータスの調味料が使われているか
					{
						// Run uses flags 8 to 11; a fully unlocked Run group gives step 3,
						// rewriting Run4 into StatusList[2] while flag 11 is already true.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]         = limitBreakEntity.Run1;
								updateMember.LimitterStatusList[8] = true;
								break;
							case 1:
								updateMember.StatusList[i]         = limitBreakEntity.Run2;
								updateMember.LimitterStatusList[9] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Run3;
								updateMember.LimitterStatusList[10] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Run4;
								updateMember.LimitterStatusList[11] = true;
								break;
							default: break;
						}
					}
					break;

				case 3:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Throw ) )	//該当ステータスの調味料が使われているか
					{
						// Throw uses flags 12 to 15, so a locked first flag gives step 0, writes
						// Throw1 into StatusList[3] and sets flag 12.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Throw1;
								updateMember.LimitterStatusList[12] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Throw2;
								updateMember.LimitterStatusList[13] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Throw3;
								updateMember.LimitterStatusList[14] = true;
								break;
							case 3: 
								updateMember.StatusList[i]          = limitBreakEntity.Throw4;
								updateMember.LimitterStatusList[15] = true;
								break;
							default: break;
						}
					}
					break;

				case 4:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Defense ) )//該当ステータスの調味料が使われているか
					{
						// The Defense stat type reads the Defensive1 to Defensive4 fields and uses
						// flags 16 to 19; flags T,T,T,F give step 3, Defensive4 and flag 19.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Defensive1;
								updateMember.LimitterStatusList[16] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Defensive2;
								updateMember.LimitterStatusList[17] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Defensive3;
								updateMember.LimitterStatusList[18] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Defensive4;
								updateMember.LimitterStatusList[19] = true;
								break;
							default: break;
						}
					}
					break;

				case 5:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Speed ) )	//該当ステータスの調味料が使われているか
					{
						// Speed uses flags 20 to 23 and writes StatusList[5]; flags T,F,F,F give
						// Speed2 and set flag 21.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Speed1;
								updateMember.LimitterStatusList[20] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Speed2;
								updateMember.LimitterStatusList[21] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Speed3;
								updateMember.LimitterStatusList[22] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Speed4;
								updateMember.LimitterStatusList[23] = true;
								break;
							default: break;
						}
					}
					break;

				case 6:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Control ) )	//該当ステータスの調味料が使われているか
					{
						// Control uses flags 24 to 27 and writes StatusList[6]; flags T,T,F,F give
						// Control3 and set flag 26.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Control1;
								updateMember.LimitterStatusList[24] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Control2;
								updateMember.LimitterStatusList[25] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Control3;
								updateMember.LimitterStatusList[26] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Control4;
								updateMember.LimitterStatusList[27] = true;
								break;
							default:break;
						}
					}
					break;

				case 7:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Stamina ) )	//該当ステータスの調味料が使われているか
					{
						// Stamina uses flags 28 to 31 and writes StatusList[7]; a locked first
						// flag gives Stamina1 and sets flag 28.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Stamina1;
								updateMember.LimitterStatusList[28] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Stamina2;
								updateMember.LimitterStatusList[29] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Stamina3;
								updateMember.LimitterStatusList[30] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Stamina4;
								updateMember.LimitterStatusList[31] = true;
								break;
							default:break;
						}
					}
					break;

				case 8:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Slider ) )	//該当ステータスの調味料が使われているか
					{
						// Slider uses flags 32 to 35 and writes StatusList[8]; flags T,T,T,F give
						// Slider4 and set flag 35.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Slider1;
								updateMember.LimitterStatusList[32] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Slider2;
								updateMember.LimitterStatusList[33] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Slider3;
								updateMember.LimitterStatusList[34] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Slider4;
								updateMember.LimitterStatusList[35] = true;
								break;
							default:break;
						}
					}
					break;

				case 9:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Curve ) )	//該当ステータスの調味料が使われているか
					{
						// Curve uses flags 36 to 39 and writes StatusList[9]; flags T,F,T,T still
						// give step 1, Curve2 and flag 37, because the first locked flag decides.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Curve1;
								updateMember.LimitterStatusList[36] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Curve2;
								updateMember.LimitterStatusList[37] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Curve3;
								updateMember.LimitterStatusList[38] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Curve4;
								updateMember.LimitterStatusList[39] = true;
								break;
							default:break;
						}
					}
					break;

				case 10:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Fork ) )	//該当ステータスの調味料が使われているか
					{
						// Fork uses flags 40 to 43 and writes StatusList[10]; flags T,T,F,F give
						// Fork3 and set flag 42.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Fork1;
								updateMember.LimitterStatusList[40] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Fork2;
								updateMember.LimitterStatusList[41] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Fork3;
								updateMember.LimitterStatusList[42] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Fork4;
								updateMember.LimitterStatusList[43] = true;
								break;
							default:break;
						}
					}
					break;

				case 11:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Sinker ) )	//該当ステータスの調味料が使われているか
					{
						// Sinker uses flags 44 to 47 and writes StatusList[11]; flags T,F,F,F give
						// Sinker2 and set flag 45.
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Sinker1;
								updateMember.LimitterStatusList[44] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Sinker2;
								updateMember.LimitterStatusList[45] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Sinker3;
								updateMember.LimitterStatusList[46] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Sinker4;
								updateMember.LimitterStatusList[47] = true;
								break;
							default:break;
						}
					}
					break;

				case 12:
					if ( updateMember.IsCanUseSeasoning( MemberParametersEntity.StatusType.Shoot ) )	//該当ステータスの調味料が使われているか
					{
						// Shoot is the last group, flags 48 to 51, ending at the highest index the
						// first pass reads; it writes StatusList[12].
						switch( nextStep[i] )
						{
							case 0:
								updateMember.StatusList[i]          = limitBreakEntity.Shoot1;
								updateMember.LimitterStatusList[48] = true;
								break;
							case 1:
								updateMember.StatusList[i]          = limitBreakEntity.Shoot2;
								updateMember.LimitterStatusList[49] = true;
								break;
							case 2:
								updateMember.StatusList[i]          = limitBreakEntity.Shoot3;
								updateMember.LimitterStatusList[50] = true;
								break;
							case 3:
								updateMember.StatusList[i]          = limitBreakEntity.Shoot4;
								updateMember.LimitterStatusList[51] = true;
								break;
							default:break;
						}
					}
					break;

				default:break;
			}
		}
		// StatusList is indexed by stat slot (0 to 12) while LimitterStatusList is indexed by flag
		// (0 to 51), and each call sets at most one flag per stat.
		return updateMember;
	}
}
