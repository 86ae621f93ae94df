using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// PlayerPrefsPro
/// It can store C# class by PlayerPrefs
/// </summary>
public class PlayerPrefsPro2
{
	/// <summary>
	/// Set by Init. Every encrypt and decrypt uses it, so Init must run first.
	/// </summary>
	private static byte[] secret;
	
	/// <summary>
	/// Initializes class with the secret key.
	/// </summary>
	public static void Init(string secretKey)
	{
		// MD5 gives 16 bytes, a valid TripleDES key length.
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
		
		secret = hash;
	}
	
	//-------------------------------------------------------------------------
	
	//클라우드 세이브가 가능-----------------------------------------------------

	public static string GetStringData (string key, object value) {
		
		//키 해쉬코드 화
		MD5 md5 = System.Security.Cryptography.MD5.Create ();
		byte[] hashKeyByte = md5.ComputeHash (Encoding.UTF8.GetBytes (key));
		string hashKeyString = Encoding.UTF8.GetString (hashKeyByte);
		
		//-------------------------------------------------------------
		
		string jsonString = JsonWriter.Serialize (value);
		// Uses the same JSON, encryption and Base64 as SetClass but returns the text instead of
		// storing it, so GetClass_String can read either.
		byte[] jsonByteData = Encoding.UTF8.GetBytes (jsonString);
		
		TripleDES des = new TripleDESCryptoServiceProvider ();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform encryptor = des.CreateEncryptor ();
		byte[] encryptedData = encryptor.TransformFinalBlock (jsonByteData, 0, jsonByteData.Length);
		
		string enbase64StringData = Convert.ToBase64String (encryptedData);
		

				
		return enbase64StringData;
	}
	
		
	public static T GetClass_String<T>(string key, string IntoStringData_)
	{
		//Decrypt Data
		string data = IntoStringData_;
		// Malformed Base64 throws here.
		byte[] encryptedData = Convert.FromBase64String(data);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform decryptor = des.CreateDecryptor();
		byte[] decryptedData = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
		string jsonString = Encoding.UTF8.GetString(decryptedData);
		
		return JsonReader.Deserialize<T>(jsonString);
	}
	
	//----------------------------------------------------------------------
	
	
	/// <summary>
	/// Store a class to PlayerPrefs
	/// If the name is duplicate, overwrite the value.
	/// </summary>
	public static void SetClass (string key, object value) 
	{
		// The stored PlayerPrefs name is derived from this hash, so HasKey, GetClass and DeleteKey
		// must hash the key the same way to find it.
		MD5 md5 = System.Security.Cryptography.MD5.Create ();
		byte[] hashKeyByte = md5.ComputeHash (Encoding.UTF8.GetBytes (key));
		string hashKeyString = Encoding.UTF8.GetString (hashKeyByte);
		
		string jsonString = JsonWriter.Serialize (value);
		byte[] jsonByteData = Encoding.UTF8.GetBytes (jsonString);
		
		TripleDES des = new TripleDESCryptoServiceProvider ();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform encryptor = des.CreateEncryptor ();
		// TransformFinalBlock pads the last block, so JSON of any length encrypts.
		byte[] encryptedData = encryptor.TransformFinalBlock (jsonByteData, 0, jsonByteData.Length);
		
		string base64StringData = Convert.ToBase64String (encryptedData);
		PlayerPrefs.SetString (hashKeyString, base64StringData);
	}

	/// <summary>
	/// Loads a class from PlayerPrefs
	/// </summary>
	public static T GetClass<T>(string key)
	{
		//키 해쉬코드 화
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] hashKeyByte = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string hashKeyString = Encoding.UTF8.GetString(hashKeyByte);
		
		//-------------------------------------------------------------
		
		string data = PlayerPrefs.GetString(hashKeyString);
		
		//Decrypt Data
		byte[] encryptedData = Convert.FromBase64String(data);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode = CipherMode.ECB;
		
		ICryptoTransform decryptor = des.CreateDecryptor();
		byte[] decryptedData = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
		string jsonString = Encoding.UTF8.GetString(decryptedData);
		
		return JsonReader.Deserialize<T>(jsonString);
	}

	/// <summary>
	/// Returns true if the key exists in the preferences
	/// </summary>
	public static bool HasKey(string key)
	{
		
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] hashKeyByte = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string hashKeyString = Encoding.UTF8.GetString(hashKeyByte);
		
		return PlayerPrefs.HasKey(hashKeyString);
	}

	/// <summary>
	/// Removes key and its corresponding value from the preferences. 
	/// </summary>
	public static void DeleteKey(string key)
	{
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] hashKeyByte = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string hashKeyString = Encoding.UTF8.GetString(hashKeyByte);
		
		PlayerPrefs.DeleteKey(hashKeyString);
	}

	/// <summary>
	/// Removes all keys and values from the preferences
	/// Use this with caution
	/// </summary>
	public static void DeleteAll()
	{
		// Clears every PlayerPrefs entry, including Language and USERID, not only those this class
		// wrote.
		PlayerPrefs.DeleteAll();
	}
	
	//---------------------------------------------------------------------------
}
