using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds a static Instance for other scripts and opens external links.
/// </summary>
public class Menu : MonoBehaviour
{

	public static Menu Instance;

	/// <summary>
	/// URLを開く
	/// </summary>
	/// <param name="url">URL</param>
	public void Link(string url) {
		Debug.Log ("Link");
		Application.OpenURL(url);
	}


	// ゲーム開始地点の管理 //////////////////////////////////////////
	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}
}
