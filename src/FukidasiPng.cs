/*
 * Forwards pointer input on a UI element. A press plays the touch-star burst at the press point
 * through TouchStar, a completed click fires the onClick event wired in the inspector, and a
 * release only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * FukidasiPng
 */
public class FukidasiPng : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
	[SerializeField]
	UnityEvent onClick;

	public void OnPointerDown(PointerEventData eventData)
	{
		Debug.Log("FukidasiPng OnPointerDown " + gameObject.name);
		// Needs TouchStar.Instance, which is set in TouchStar's Awake. If this runs before that
		// object exists, the call throws.
		TouchStar.Instance.starStart(eventData);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		Debug.Log("FukidasiPng OnPointerUp");
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		Debug.Log("FukidasiPng OnPointerClick");
		// When onClick is unassigned, the null check skips the call.
		if (onClick != null) onClick.Invoke();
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
