/*
 * Saves and loads the singleton's PlayerRecord as one file in the persistent data path, using
 * binary serialization unless the type field is changed to XML. Loading uses the same format as
 * saving, returns null on any failure such as a missing file, and restricts binary reads to the
 * types a PlayerRecord can contain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class LevelPersistance
{

	string dataFileName = "savedData.dat";
	string path = Application.persistentDataPath;

	SerializationType defaultSerializationType = SerializationType.binary;

	public void SaveLevel ()
	{
		// FileMode.Create truncates an existing save, so each call replaces the whole record.
		FileStream file = File.Open (path + "/" + dataFileName, FileMode.Create);

		// Decides what serialization to use, XML or Binary
		switch (defaultSerializationType) {
		case SerializationType.xml:
				XmlSerializer serializer = new XmlSerializer (typeof(PlayerRecord));
				serializer.Serialize (file, LevelManagement.Instance.PlayerRecord);
				break;
		case SerializationType.binary:
				BinaryFormatter formatter = new BinaryFormatter ();
				formatter.Serialize (file, LevelManagement.Instance.PlayerRecord);
				break;
		}

		file.Close ();
	}
	
	public PlayerRecord LoadLevel ()
	{
		FileStream file = null;
		try {
			Debug.Log(" in load level: " + path + "/" + dataFileName);
			file = File.OpenRead (path + "/" + dataFileName);
			PlayerRecord data = null;

			// Decides what serialization to use, XML or Binary
			switch (defaultSerializationType) {
			case SerializationType.xml:
					XmlSerializer serializer = new XmlSerializer (typeof(PlayerRecord));
					data = (PlayerRecord)serializer.Deserialize (file);
					break;
			case SerializationType.binary:
					BinaryFormatter formatter = new BinaryFormatter ();
					formatter.Binder = new PlayerRecordBinder ();
					data = (PlayerRecord)formatter.Deserialize (file);
					break;
			}

			return data;
		} catch (Exception e) {
			Debug.Log(e.ToString());
			return null;
		} finally {
			// An unreadable file must not stay open, or the next SaveLevel cannot write it.
			if (file != null) {
				file.Close ();
			}
		}
	}

	// Limits the types read from the save file to those a PlayerRecord is made of
	private sealed class PlayerRecordBinder : SerializationBinder
	{
		public override Type BindToType (string assemblyName, string typeName)
		{
			// Resolves by assembly-qualified name; an unknown type gives null and is rejected.
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if (type == null || !IsAllowed (type)) {
				throw new SerializationException ("Unexpected type in saved data: " + typeName);
			}
			return type;
		}

		private static bool IsAllowed (Type type)
		{
			// Arrays and generic types are checked through their element and type arguments; e.g.
			// Dictionary<int, LevelRecord> passes since int is primitive, LevelRecord is in
			// PlayerRecord's assembly, and Dictionary<,> is listed below.
			if (type.IsArray) {
				return IsAllowed (type.GetElementType ());
			}
			if (type.IsGenericType) {
				foreach (Type argument in type.GetGenericArguments ()) {
					if (!IsAllowed (argument)) {
						return false;
					}
				}
				type = type.GetGenericTypeDefinition ();
			}
			if (type.IsPrimitive || type == typeof(string)) {
				return true;
			}
			if (type.Assembly == typeof(PlayerRecord).Assembly
				|| type.Assembly == typeof(SerializableGenerics.SerializableDictionary<int, LevelRecord>).Assembly) {
				return true;
			}
			// A serialized Dictionary carries its comparer, so the runtime's default int comparer
			// type, reduced to its generic definition, must be allowed too.
			Type comparerType = EqualityComparer<int>.Default.GetType ();
			if (comparerType.IsGenericType) {
				comparerType = comparerType.GetGenericTypeDefinition ();
			}
			return type == typeof(Dictionary<,>) || type == typeof(KeyValuePair<,>) || type == comparerType;
		}
	}
}
