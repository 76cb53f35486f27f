/*
 * Keeps the player's saved progress in a lazily created singleton. On construction it asks
 * LevelPersistance for a saved PlayerRecord. If none comes back, it builds an empty player record
 * and world record instead. Other code then reads or replaces these records through plain
 * accessors.
 */
using UnityEngine;

public class LevelManagement
{
    private LevelPersistance m_levelPersistance;
    private LevelRecord m_levelRecord;
    private PlayerRecord m_playerRecord;
    private WorldRecord m_worldRecord;

    private int loadedLevel;

    private static LevelManagement instance;

    public LevelManagement()
    {
        Debug.Log("create LevelManagement instance");
        m_levelPersistance = new LevelPersistance();
        m_playerRecord = m_levelPersistance.LoadLevel();
        // When a save is loaded, m_worldRecord stays null. Only this fallback branch creates a
        // WorldRecord, and it is not put into worldRecords.
        if (m_playerRecord == null)
        {
            Debug.Log(" not saved found");
            m_worldRecord = new WorldRecord();
            m_playerRecord = new PlayerRecord();
            m_playerRecord.worldRecords = new SerializableGenerics.SerializableDictionary<int, WorldRecord>();
            m_worldRecord.levels = new SerializableGenerics.SerializableDictionary<int, LevelRecord>();
        }
        // The constructor sets the static field itself, so calling new directly also replaces what
        // Instance returns.
        instance = this;
    }

    public int LoadedLevel
    {
        get { return loadedLevel; }
        set { loadedLevel = value; }
    }

    #region accessor
    public PlayerRecord PlayerRecord
    {
        get { return m_playerRecord; }
        set { m_playerRecord = value; }
    }

    public WorldRecord WorldRecord
    {
        get { return m_worldRecord; }
        set { m_worldRecord = value; }
    }

    public LevelRecord LevelRecord
    {
        get { return m_levelRecord; }
        set { m_levelRecord = value; }
    }

    public LevelPersistance LevelPersistance
    {
        get { return m_levelPersistance; }
        set { m_levelPersistance = value; }
    }

    public static LevelManagement Instance
    {
        get
        {
            // The first access runs the constructor, which reads persisted data.
            if (instance == null)
            {
                instance = new LevelManagement ();
            }
            return instance;
        }
    }
    #endregion
}
