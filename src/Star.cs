/*
 * Animates one star particle. Each frame it moves along a heading deg that itself turns by
 * degspeed, spins by aspeed, and steps through a grow-then-shrink scale cycle driven by flag.
 * Start forces scale to 1 and flag to 1, overriding the inspector values. TouchStar destroys the
 * star once localScale drops below 0.01.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/*
 * Star
 */
public class Star : MonoBehaviour
{
	private RectTransform rect;
	public float deg;
	public float speed = 10f;
	public float angle = 1;
	public float aspeed = 10f;
	public float degspeed = 10f;
	public int flag;//0止まる 1大きくなる 2小さくなる
	public float scale = 3f;
	private int count;
	private float dt;

	public void Start2()
	{

	}

	// Use this for initialization
	void Start()
	{
		// Scale starts at 1 here, not at the field's default of 3.
		scale = 1;
		dt = 0;
		flag = 1;
		count = 0;
	}

	// Update is called once per frame
	void Update()
	{
		count++;
		if (flag == 0) {
			return;
		}
		if (this.gameObject == null) {
			return;
		}
		deg += degspeed * Time.deltaTime;
		float rad = deg * Mathf.Deg2Rad;
		float sin = Mathf.Sin (rad);
		float cos = Mathf.Cos (rad);
		// Uses sin for x and cos for y, so deg 0 moves straight up and deg 90 moves right. speed
		// is in units per second.
		float plx = speed * Time.deltaTime * sin;
		float ply = speed * Time.deltaTime * cos;
		transform.localPosition = new Vector2 (transform.localPosition.x + plx, transform.localPosition.y + ply);

		angle -= aspeed * Time.deltaTime;
		transform.localRotation = Quaternion.Euler (0, 0, angle);

		dt += Time.deltaTime;
		if (flag == 1) {
			scale += Time.deltaTime * 3;
			// Growing at 3 per second from 1, scale passes 1.5 after about 0.17 s. It then shrinks
			// at 5 per second to below 0.5 in about 0.2 s. After that, flag 3 shrinks it at 3 per
			// second to 0 in about 0.17 s.
			if (scale > 1.5) {
				flag = 2;
				dt = 0;
			}
		} else if (flag == 2) {
			scale -= Time.deltaTime * 5;
			if (scale < 0.5f) {
				flag = 3;
			}
		} else if (flag == 3) {
			scale -= Time.deltaTime * 3;
		}
		// The clamp keeps scale from going negative. A scale under 0.01 is what TouchStar uses to
		// remove the star.
		if (scale < 0) {
			scale = 0;
		}
		transform.localScale = new Vector3 (scale, scale, 1);
	}
}
