/*
 * Builds readable names from types, used for XML pair element names and ToString: generic arity
 * markers are dropped and argument names are appended after "Of", recursively.
 */
using System;

namespace SerializableGenerics {
	public static class SerializableGenerics {
		private const string OF = "Of";
		
		// Returns something like IntStringKeyValuePair
		public static string GetKeyValuePairName (System.Type tKey, System.Type tValue) {
			return GetTypeName (tKey) + GetTypeName (tValue);
		}
		
		public static string GetTypeName (System.Type type) {
			string typeName;
			if (type.IsGenericType) {
				// Drops the last two characters, e.g. List`1 becomes List, so List<int> gives
				// ListOfInt32.
				typeName = type.Name.Substring (0, type.Name.Length - 2);
				typeName += OF;
				
				System.Type[] generics = type.GetGenericArguments ();
				foreach (System.Type generic in generics) {
					typeName += GetTypeName (generic);
				}
			}
			else if (type.IsArray) {
				typeName = type.BaseType.Name;
				typeName += OF;
				typeName += GetTypeName (type.GetElementType ());
			}
			else {
				typeName = type.Name;
			}
			return typeName;
		}
	}
}
