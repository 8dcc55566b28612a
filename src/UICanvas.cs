/*
 * At startup, sets the CanvasScaler to match width when height/width is at least 16:9, and to
 * match height otherwise. For example, 1080x1920 gives 1.78 and matches width.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvas : MonoBehaviour {
	void Start () {
		Debug.Log("UICanvas Start");
		RectTransform rt = GetComponent<RectTransform>();
		CanvasScaler cs = GetComponent<CanvasScaler>();
		float width = rt.rect.width;
		float height = rt.rect.height;
		float hw = height / width;

		/* iPhoneのアスペクト比は 16/9 = 1.77777778　*/
		if (hw >= 1.7777778f) {
			Debug.Log("スマホ　下にレンガ");
			cs.matchWidthOrHeight = 0;
		} else {
			Debug.Log("タブレット　左右に竹");
			cs.matchWidthOrHeight = 1;
		}
	}

	void Update () {

	}
}
