using UnityEngine;
using UniRx;

/// <summary>
/// Holds no logic.
/// </summary>
public class BottomCommonZahyou : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}



	// Update is called once per frame
	void Update ()
	{

	}
}
