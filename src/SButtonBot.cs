using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * ボタン　下央
 */
public class SButtonBot : MonoBehaviour
{

	/// <summary>
	/// Plays the release sound; needs SoundController.Instance, which is set in its Awake.
	/// </summary>
	public void button_PointerUp()
	{
		Debug.Log("button_PointerUp");
		SoundController.Instance.play_pirori ();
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
