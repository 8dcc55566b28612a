/*
 * Spawns and cleans up tap effects. starStart plays a sound, moves the template star to the tap
 * point, and clones it ten times under this object with headings 36, 72, … 360 degrees, so the
 * clones fan out in a ring. Each clone animates itself through Star, and Update destroys clones
 * whose scale has shrunk below 0.01.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * TouchStar
 */
public class TouchStar : MonoBehaviour
{
	public static TouchStar Instance;
	[SerializeField]
	private GameObject starObj;
	private float Deg;
	public List<GameObject> starList = new List<GameObject>();
	public void starStart(PointerEventData eventData)
	{
		SoundController.Instance.play_pi ();
		Vector2 plocalPointInRectangle = GetLocalPosition (eventData.position);
		// The template starObj itself is moved here. The clones copy its local position, because
		// SetParent is called with worldPositionStays false.
		RectTransform rect = starObj.GetComponent<RectTransform>();
		rect.localPosition = plocalPointInRectangle;
		Deg = 0;
		for (int i = 0; i < 10; i++) {
			GameObject ox = Instantiate (starObj);
			ox.transform.SetParent (gameObject.transform, false);
			ox.SetActive (true);
			Star st = ox.GetComponent<Star>();
			// Deg is increased before it is assigned, so the first star gets 36 and the tenth gets
			// 360.
			Deg += 36f;
			st.deg = Deg;
			starList.Add (ox);
		}
	}
	private Vector2 GetLocalPosition(Vector2 screenPosition)
	{
		Vector3 paneWorldPosition = this.transform.InverseTransformPoint(screenPosition);
		return paneWorldPosition;
	}
	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Walking backwards lets RemoveAt run without skipping the element that follows a removed
		// one.
		for (int i = starList.Count - 1; i >= 0; i--) {
			float sc = starList [i].transform.localScale.x;
			if (sc < 0.01f) {
				Destroy (starList [i]);
				starList.RemoveAt (i);
			}
		}

	}
}
