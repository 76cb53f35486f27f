/*
 * Makes a generic dictionary round-trip through XmlSerializer by implementing IXmlSerializable by
 * hand. WriteXml emits one element per entry, named from the key and value type names, holding the
 * key and then the value, each written by an XmlSerializer for its own type. ReadXml expects that
 * same layout inside the wrapper element and adds each pair back. Both sides build the pair name
 * with the same helper, so writer and reader agree on it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace SerializableGenerics {
		[System.Serializable]
	public class SerializableDictionary<TKey, TValue>
		: Dictionary<TKey, TValue>, IXmlSerializable {
		private readonly System.Type m_tKey = typeof(TKey);
		private readonly System.Type m_tValue = typeof(TValue);
		
		public SerializableDictionary () : base () {
		}
		
		public SerializableDictionary (IDictionary<TKey, TValue> dictionary)
			: base (dictionary) {
		}
		
		public SerializableDictionary (IEqualityComparer<TKey> comparer)
			: base (comparer) {
		}
		
		public SerializableDictionary (int capacity) : base (capacity) {
		}
		
		public SerializableDictionary (IDictionary<TKey, TValue> dictionary,
		                               IEqualityComparer<TKey> comparer)
			: base (dictionary, comparer) {
		}
		
		public SerializableDictionary (int capacity, IEqualityComparer<TKey> comparer)
			: base (capacity, comparer) {
		}
		
		protected SerializableDictionary (SerializationInfo info, StreamingContext context)
			: base (info, context) {
		}
		
		XmlSchema IXmlSerializable.GetSchema () {
			return null;
		}
		
		void IXmlSerializable.ReadXml (XmlReader reader) {
			XmlSerializer keySer = new XmlSerializer(m_tKey);
			XmlSerializer valueSer = new XmlSerializer(m_tValue);
			
			string keyValuePairName = SerializableGenerics.GetKeyValuePairName (m_tKey, m_tValue);
			
			// An empty dictionary is written as an empty wrapper element, with no pairs to read.
			if (reader.IsEmptyElement) {
				reader.Read ();
				return;
			}
			// Consumes the wrapper start tag; MoveToContent skips whitespace so the first pair's
			// start tag becomes current.
			reader.ReadStartElement ();
			reader.MoveToContent ();
			// A wrapper whose content does not start with a pair is rejected.
			if (!reader.IsStartElement (keyValuePairName)) {
				throw new XmlException ("Starting element " + keyValuePairName + " not found.");
			}
			
			while (reader.IsStartElement (keyValuePairName)) {
				reader.ReadStartElement (keyValuePairName);
				reader.MoveToContent ();
				
				// The key must be read before the value because WriteXml writes them in that order
				// inside each pair.
				TKey k = (TKey)keySer.Deserialize (reader);
				TValue v = (TValue)valueSer.Deserialize (reader);			
				
				reader.ReadEndElement ();
				// Add throws on a duplicate key, and entries already in the dictionary are kept,
				// not cleared.
				Add (k, v);
			}
			reader.ReadEndElement ();
			reader.MoveToContent ();
		}
		
		void IXmlSerializable.WriteXml (XmlWriter writer) {
			XmlSerializer keySer = new XmlSerializer(m_tKey);
			XmlSerializer valueSer = new XmlSerializer(m_tValue);
			
			string keyValuePairName = SerializableGenerics.GetKeyValuePairName (m_tKey, m_tValue);
			
			foreach (KeyValuePair<TKey, TValue> kvp in this) {
				writer.WriteStartElement (keyValuePairName);
				
				keySer.Serialize (writer, kvp.Key);
				valueSer.Serialize (writer, kvp.Value);			
				
				writer.WriteEndElement ();
			}
		}		
		
		/// <summary>
		/// For SerializableDictionary&lt;int, string&gt; this yields
		/// SerializableDictionaryOfInt32String.
		/// </summary>
		public override string ToString () {
			return SerializableGenerics.GetTypeName (GetType ());
		}
	}
}
