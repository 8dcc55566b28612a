/*
 * Keeps a device identifier in PlayerPrefs under the key "uuid": getUUID returns it, or an empty
 * string when none is stored, and createUUID stores and returns a new 32-hex-digit one, replacing
 * any earlier value.
 */
using UnityEngine;
using System;


public class GetOrCreateUUID
{

	public static string getUUID(){
		string uuid = PlayerPrefs.GetString("uuid", string.Empty);
		return uuid;
	}


	public static string createUUID(){
		//Guidを作る
		Guid guid = Guid.NewGuid();
		//ToStringでGuidを文字列にして、Replaceで「-」を置換し、「empty」にしています。
		string uuid = guid.ToString().Replace("-", string.Empty);

		//PlayerPrefsに保存
		PlayerPrefs.SetString("uuid",uuid);
		PlayerPrefs.Save();


		//デバッグログでUUIDを確かめます
		Debug.Log(uuid);
		return uuid;
	}
}
