/// <summary>
/// シーン名と番号（S の後の数字）
/// </summary>
public enum ScenesId
{
    /// <summary>
    /// Each value equals the number after S in its name, so a cast to int gives that number.
    /// </summary>
    S1_Title = 1,
    S2_Opening = 2,
    S3_DefaultMember = 3,
    S4_Main = 4,
    S5_Training = 5,
    S6_Event = 6,
    S7_ExpExchange = 7,
    S8_CoachSelect = 8,
    S9_ManagerSelect = 9,
    S10_Scout = 10,
    S11_Contribute = 11,
    S12_Match = 12,
    S13_EnemyTeam = 13,
    S14_Draft = 14,
    S15_DeleteMember = 15,
    S16_Others = 16,
    S17_Collection = 17,
    S18_Clubroom = 18,
    S19_TutorialList = 19,
    S20_MyTeam = 20,
    S21_Ending = 21,
    S22_MyTeamDetails = 22,
    S23_Tutorial = 23,
    S24_CpuTeamSelect = 24,
    S25_CpuTeam = 25,
    S26_CpuMatch = 26,
    S27_DeleteDuplicateMember = 27,
    S28_ManagerReward = 28,
    S29_SchoolEntry = 29,
    S30_SchoolEdit = 30,
    S31_TournamentInformation = 31,
    /// <summary>
    /// Values run from 1 to 31 without gaps, then jump to 99 for the debug scene, so a loop over
    /// the whole range would meet numbers with no scene.
    /// </summary>
    S99_Debug = 99
}
