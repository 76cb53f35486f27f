/*
 * Checks saving and loading of the player record: a binary save read back by a fresh
 * LevelManagement, and the fallback to an empty record for missing, garbage or wrongly typed
 * files. It also covers the XML save form, the XML form of SerializableDictionary, the MD5 helper
 * and the level count per world.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using SerializableGenerics;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "savedData.dat"); } }

	[Fact]
	public void ProgressIsSavedAndReadBackAtTheNextStart()
	{
		Record(2, 3, 812.5f, 14.25f, 7.5f);
		LevelManagement.Instance.PlayerRecord.Name = "player";
		LevelManagement.Instance.LevelPersistance.SaveLevel();
		// A new LevelManagement reads the file written just above, so these values survive a
		// restart.
		LevelRecord read = new LevelManagement().PlayerRecord.worldRecords[2].levels[3];
		Assert.Equal(new[] { 812.5f, 14.25f, 7.5f }, new[] { read.Score, read.Time, read.Weight });
		Assert.Equal("player", LevelManagement.Instance.PlayerRecord.Name);
	}

	[Fact]
	public void AMissingUnreadableOrForeignFileGivesAFreshRecord()
	{
		Assert.Empty(LevelManagement.Instance.PlayerRecord.worldRecords);
		// Plain text that is not a save, and a valid binary stream of the wrong type, both yield
		// an empty record. The second also makes LoadLevel return null and log the type it found.
		File.WriteAllText(SaveFile, "not a save");
		Assert.Empty(new LevelManagement().PlayerRecord.worldRecords);
		using (FileStream file = File.Create(SaveFile))
			new BinaryFormatter().Serialize(file, new ArrayList { 1 });
		Assert.Null(new LevelPersistance().LoadLevel());
		Assert.Contains("Unexpected type in saved data: System.Collections.ArrayList", log.ToString());
		Assert.Empty(new LevelManagement().PlayerRecord.worldRecords);
	}

	[Fact]
	public void TheXmlFormRoundTrips()
	{
		Record(1, 2, 640f, 9f, 3f);
		LevelPersistance persistance = LevelManagement.Instance.LevelPersistance;
		// The serialization type is a private field, so it is switched to XML through reflection
		// before saving.
		typeof(LevelPersistance).GetField("defaultSerializationType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(persistance, SerializationType.xml);
		persistance.SaveLevel();
		Assert.StartsWith("<?xml", File.ReadAllText(SaveFile));
		LevelRecord read = persistance.LoadLevel().worldRecords[1].levels[2];
		Assert.Equal(new[] { 640f, 9f, 3f }, new[] { read.Score, read.Time, read.Weight });
	}

	[Fact]
	public void SerializableDictionaryWritesAndReadsXmlEvenWhenEmpty()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<int, string>));
		StringWriter xml = new StringWriter();
		serializer.Serialize(xml, new SerializableDictionary<int, string> { { 1, "one" }, { 2, "two" } });
		// Each entry is written under an element named from its key and value types, with the
		// value inside a string element. An empty inner dictionary must read back as empty rather
		// than fail.
		Assert.Contains("<Int32String>", xml.ToString());
		Assert.Contains("<string>one</string>", xml.ToString());
		SerializableDictionary<int, string> read = (SerializableDictionary<int, string>)serializer.Deserialize(new StringReader(xml.ToString()));
		Assert.Equal("two", read[2]);
		Assert.Equal(2, read.Count);
		WorldRecord emptyWorld = new WorldRecord { levels = new SerializableDictionary<int, LevelRecord>() };
		WorldRecord playedWorld = new WorldRecord { levels = new SerializableDictionary<int, LevelRecord> { { 1, new LevelRecord { Score = 5f } } } };
		PlayerRecord record = new PlayerRecord { Name = "player", worldRecords = new SerializableDictionary<int, WorldRecord> { { 1, emptyWorld }, { 2, playedWorld } } };
		serializer = new XmlSerializer(typeof(PlayerRecord));
		xml = new StringWriter();
		serializer.Serialize(xml, record);
		PlayerRecord readRecord = (PlayerRecord)serializer.Deserialize(new StringReader(xml.ToString()));
		Assert.Empty(readRecord.worldRecords[1].levels);
		Assert.Equal(5f, readRecord.worldRecords[2].levels[1].Score);
	}

	[Fact]
	public void Md5SumGivesLowercaseHexOfTheUtf8Bytes()
	{
		// The result is lowercase hex. The second case has a non-ASCII character, so it pins the
		// byte encoding to UTF-8.
		Assert.Equal("5d41402abc4b2a76b9719d911017c592", MD5.Md5Sum("hello"));
		Assert.Equal("66ddcd97cfdeabb2f6fb8a999b4bc76f", MD5.Md5Sum("é"));
	}

	[Fact]
	public void TotalLevelsNumberForWorldCountsTheWorldsLevels()
	{
		WorldsAndLevelInformation info = new GameObject("Data").AddComponent<WorldsAndLevelInformation>();
		info.Worlds = new[] { new World { LevelsNumber = new LevelThreshold[4] }, new World { LevelsNumber = new LevelThreshold[2] } };
		// World numbers start at 1: world 1 is Worlds[0] with 4 levels, and world 2 is Worlds[1]
		// with 2.
		Assert.Equal(4, info.TotalLevelsNumberForWorld(1));
		Assert.Equal(2, info.TotalLevelsNumberForWorld(2));
	}
}
