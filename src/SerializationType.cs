/// <summary>
/// File formats LevelPersistance can save and load the PlayerRecord in.
/// </summary>
public enum SerializationType
{
	xml,
	binary
}
