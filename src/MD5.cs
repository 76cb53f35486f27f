/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class MD5 : MonoBehaviour {

	public static string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();	
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		// Convert the hashed bytes to a string (base 16)
		string hashString = string.Empty;
		for(int i=0; i<hashBytes.Length; i++){
			// Padding each byte to two digits keeps the length fixed: 0x0a gives 0a, not a.
			hashString += Convert.ToString(hashBytes[i],16).PadLeft(2,'0');
		}
		return hashString.PadLeft(32,'0');
	}	
}
