using System.Linq;
using UnityEngine;

/// <summary>
/// The top-score panel: once the level's state is saved, it lists the saved best score of each
/// level of the loaded world, one a line.
/// </summary>
public class ScoreBoard : MonoBehaviour
{
	public SucceedLevelGUI succeedLevelGUI;
	public LevelInstance levelInstance;
	private bool retrievedScore = false;

	void Update ()
	{
		if(!retrievedScore && succeedLevelGUI.isSaved())
		{
			string scores = "";
			SerializableGenerics.SerializableDictionary<int, LevelRecord> levels = LevelManagement.Instance.PlayerRecord.worldRecords[levelInstance.LoadedWorld].levels;
			foreach(int level in levels.Keys.OrderBy(key => key))
			{
				scores += levelInstance.LoadedWorld + "-" + level + "  " + System.Math.Round(levels[level].Score, 1) + "\n";
			}
			GetComponent<TextMesh>().text = scores;
			retrievedScore = true;
		}
	}

	public bool isRetrievedScore ()
	{
		return retrievedScore;
	}
}
