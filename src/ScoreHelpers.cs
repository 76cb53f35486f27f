using UnityEngine;

/// <summary>
/// Reads the saved bests of LevelManagement.Instance.PlayerRecord and scores a finished run.
/// </summary>
public class ScoreHelpers : MonoBehaviour
{
	/// <summary>
	/// The loaded level; none in the main menu.
	/// </summary>
	public LevelInstance levelInstance;
	public GameObject worldsAndLevelsInformation_prefab;

	public float getBestScoreFromPlayerRecord (int world, int level)
	{
		return LevelManagement.Instance.PlayerRecord.worldRecords[world].levels[level].Score;
	}

	public float getBestScoreForCurrentLevelFromPlayerRecord ()
	{
		return getCurrentLevelRecord().Score;
	}

	public float getBestTimeFromPlayerRecord ()
	{
		return getCurrentLevelRecord().Time;
	}

	public float getBestWeightFromPlayerRecord ()
	{
		return getCurrentLevelRecord().Weight;
	}

	private LevelRecord getCurrentLevelRecord ()
	{
		return LevelManagement.Instance.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels[levelInstance.LoadedLevel];
	}

	/// <summary>
	/// The score left when the level ended, plus one point for each whole second under the level's
	/// time threshold and one for each whole kilogram under its weight threshold.
	/// </summary>
	public float getTotalPoints (int world, int level, float time, float weight)
	{
		LevelThreshold threshold = worldsAndLevelsInformation_prefab.GetComponent<WorldsAndLevelInformation>().Worlds[world - 1].LevelsNumber[level - 1];
		float points = UICommon.scoreValue;
		if(time < threshold.Time_threshold)
		{
			points += (int)(threshold.Time_threshold - time);
		}
		if(weight < threshold.Weight_threshold)
		{
			points += (int)(threshold.Weight_threshold - weight);
		}
		return points;
	}

	/// <summary>
	/// Makes sure the world record, with its levels, and the level record exist.
	/// </summary>
	public void SanityLevelCheck (int world, int level)
	{
		PlayerRecord playerRecord = LevelManagement.Instance.PlayerRecord;
		if(!playerRecord.worldRecords.ContainsKey(world))
		{
			playerRecord.worldRecords[world] = new WorldRecord();
			playerRecord.worldRecords[world].levels = new SerializableGenerics.SerializableDictionary<int, LevelRecord>();
		}
		if(!playerRecord.worldRecords[world].levels.ContainsKey(level))
		{
			playerRecord.worldRecords[world].levels[level] = new LevelRecord();
		}
	}
}
