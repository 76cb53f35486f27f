/*
 * Reads world and level numbers from the scene name at Awake.
 */
using System;
using UnityEngine;

public class LevelInstance : MonoBehaviour {
	private int loadedLevel;
	public int LoadedLevel {
		get { return loadedLevel; }
	}
	private int loadedWorld;
	public int LoadedWorld {
		get { return loadedWorld; }
	}

	void Awake() {
		try {
			// For level_1_2, splitting on '_' gives level, 1, 2, so world is 1 and level 2; for
			// level_1, level stays 0.
			loadedWorld = Int32.Parse(Application.loadedLevelName.Split("_".ToCharArray())[1]);
			loadedLevel = Int32.Parse(Application.loadedLevelName.Split("_".ToCharArray())[2]);
		} catch (System.IndexOutOfRangeException) {
			Debug.Log("LoadedWorld or LoadedLevel exception, format is level_1_2");
		}
	}
}
