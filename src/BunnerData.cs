/*
 * Holds one banner entry: number, name, icon file, link and the downloaded texture.
 */
using UnityEngine;
using UnityEngine.Networking;

/**
 * バナー情報
 */
public class BunnerData
{
	public int banner_number;
	public string banner_name;
	public string banner_icon;
	public string url;
	public Texture2D tex;
}
