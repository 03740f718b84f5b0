/*
 * Holds a training's ids and one level per TrainingType, with the list indexed by the enum value.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainingData
{
    public TrainingData()
    {
        // This constructor leaves the level list empty, not zero-filled.
        TrainingLevelList = new List<int>();
    }

    public TrainingData(TrainingEntity training)
    {
        SerialId = training.SerialId;
        TrainingId = training.TrainingId;
        TrainingLevelList = new List<int>();

        // Pitching is the last enum member, so Pitching + 1 gives 6 zero levels, one per type.
        for(int i = 0; i < (int)TrainingType.Pitching + 1; i++)
        {
            TrainingLevelList.Add(0);
        }

    }

    public int SerialId { get; set; }
    public int TrainingId { get; set; }
    public List<int> TrainingLevelList { get; set; }

    /// <summary>
    /// 練習の種類
    /// </summary>
    public enum TrainingType
    {
        Knock,
        Defense,
        Run,
        Study,
        Throw,
        Pitching
    }
}
