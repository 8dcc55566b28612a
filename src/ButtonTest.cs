using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only logs when its button handler runs.
/// </summary>
public class ButtonTest : MonoBehaviour
{
    public void ButtonOn()
    {
        Debug.Log("ButtonOn");
    }

	// Use this for initialization
	void Start () {
    }

	// Update is called once per frame
	void Update () {
	
	}
}
