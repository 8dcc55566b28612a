using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the sprites of each sheet loaded from Resources, by sheet and sprite name.
/// </summary>
public class SpriteSheetManager
{
	private static Dictionary<string, Dictionary<string, Sprite>> spriteSheets = new Dictionary<string, Dictionary<string, Sprite>>();

	public static void Load(string path)
	{
		if (!spriteSheets.ContainsKey(path)) {
			spriteSheets.Add(path, new Dictionary<string, Sprite>());
		}
		foreach (Sprite sprite in Resources.LoadAll<Sprite>(path)) {
			spriteSheets[path][sprite.name] = sprite;
		}
	}
}
