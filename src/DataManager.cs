/*
 * Defines the save-data tree that LevelPersistance writes and reads: a named player owns int-keyed
 * world records, each holding int-keyed level records with score, weight, time and line count.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

using SerializableGenerics;

[System.Serializable]
public class PlayerRecord {
	public string Name;
	SerializableGenerics.SerializableDictionary<int, WorldRecord> WorldRecords;
	
	/// <summary>
	/// BinaryFormatter writes the private fields directly, while XmlSerializer only sees public
	/// members, so this property is how the dictionary reaches XML output.
	/// </summary>
	public SerializableGenerics.SerializableDictionary<int, WorldRecord> worldRecords { get { return WorldRecords; } set { WorldRecords = value; } }
}

[System.Serializable]
public class WorldRecord {
	SerializableGenerics.SerializableDictionary<int, LevelRecord> Levels;

	public SerializableGenerics.SerializableDictionary<int, LevelRecord> levels { get { return Levels; } set { Levels = value; } }
}

[System.Serializable]
public class LevelRecord {
	private int m_drawnLines;
	private bool m_shared_score;
	private float m_time;
	private float m_weight;
	private float m_score;

	/// <summary>
	/// XmlSerializer needs a parameterless constructor to rebuild a record.
	/// </summary>
	public LevelRecord ()
	{

	}
	/// <summary>
	/// Shared_score is not set here and stays false until assigned.
	/// </summary>
	public LevelRecord(float score, int drawnLines, float weight, float time) {
		m_score = score;
		m_drawnLines = drawnLines;
		m_weight = weight;
		this.m_time = time;
	}
	public float Score { get { return m_score; } set { m_score = value; } }
	public float Weight { get { return m_weight; } set { m_weight = value; } }
	public bool Shared_score {get{ return m_shared_score; } set { m_shared_score = value; } }
	public int DrawnLines {get{ return m_drawnLines; } set { m_drawnLines = value; } }
	public float Time {get{ return this.m_time; } set { this.m_time = value; } }
}
