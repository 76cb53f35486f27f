/*
 * Holds world data set in the inspector: the world and level button objects and an array of
 * worlds. Each world has its materials, an unlock flag and one LevelThreshold per level holding a
 * time and a weight threshold.
 */
using UnityEngine;

public class WorldsAndLevelInformation : MonoBehaviour {

	public GameObject WorldButton;
	public GameObject LevelButton;
	public World[] Worlds;

	/// <summary>
	/// World numbers are one-based, so world 1 reads Worlds[0], and 0 or a value above
	/// Worlds.Length throws. The count is the length of that world's threshold array.
	/// </summary>
	public int TotalLevelsNumberForWorld(int world){
		return Worlds[world - 1].LevelsNumber.Length;
	}
}

[System.Serializable]
public class World
{
	public Material WorldMaterial;
	public Material LevelMaterial;
	public Material LevelBlockedMaterial;

    [SerializeField]
    Material drawingLineMaterial;
	public Material DrawingLineMaterial
    {
        get { return drawingLineMaterial; }
        set { drawingLineMaterial = value; }
    }

    [SerializeField]
    Material drawnLineMaterial;
    public Material DrawnLineMaterial
    {
        get { return drawnLineMaterial; }
        set { drawnLineMaterial = value; }
    }

    [SerializeField]
    Material backgroundImage;
    public Material BackgroundImage
    {
        get { return backgroundImage; }
        set { backgroundImage = value; }
    }

    [SerializeField]
    bool isWorldAuthorized;
    public bool IsWorldAuthorized
    {
        get { return isWorldAuthorized; }
        set { isWorldAuthorized = value; }
    }

    /// <summary>
    /// Each entry stands for one level, so the array length is the world's level count.
    /// </summary>
    [SerializeField]
    LevelThreshold[] levelsNumber;
    public LevelThreshold[] LevelsNumber
    {
        get { return levelsNumber; }
        set { levelsNumber = value; }
    }

    /// <summary>
    /// Serialized for the inspector but exposed through no property.
    /// </summary>
    [SerializeField]
    GameObject worldBackButton;
}

[System.Serializable]
public class LevelThreshold
{
	[SerializeField]
	private float time_threshold;
	public  float Time_threshold
	{
		get { return time_threshold; }
		set { time_threshold = value; }
	}

	[SerializeField]
	private float weight_threshold;
	public  float Weight_threshold
	{
		get { return weight_threshold; }
		set { weight_threshold = value; }
	}
}
