/*
 * Runs a swipeable banner carousel whose pages come from CSVData.bunnerDataList, where each entry
 * supplies a texture and a url. Init loads the first page and sets up the page markers. A drag
 * picks a direction and calls startLeft or startRight, which step count with wraparound, stage the
 * outgoing and incoming textures on the three RawImages and play a slide animation. endLeft and
 * endRight then commit the new texture and move the marker, while a press and click with no swipe
 * opens the current page's url. count, tex_in and tex_out are shared by all these steps, so Init
 * must run before any input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BannerController : MonoBehaviour   , IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static BannerController Instance;

    [SerializeField] private RawImage RawImage_center;   
    [SerializeField] private RawImage RawImage_left;   
    [SerializeField] private RawImage RawImage_right;   

    [SerializeField] private GameObject r_number1;   
    [SerializeField] private GameObject r_number2;   
    [SerializeField] private GameObject r_number3;   
    [SerializeField] private GameObject r_number4;   
    [SerializeField] private GameObject r_number5;   

    [SerializeField] private GameObject b_number1;   
    [SerializeField] private GameObject b_number2;   
    [SerializeField] private GameObject b_number3;   
    [SerializeField] private GameObject b_number4;   
    [SerializeField] private GameObject b_number5;   

    /// <summary>
    /// tex_in is the incoming page's texture for the current slide. tex_out is the texture left in
    /// the centre by the last finished slide, so startLeft and startRight put it back in the centre
    /// before the animation moves it away.
    /// </summary>
    private Texture2D tex_in;
    private Texture2D tex_out;

    private Animator animator;

    /// <summary>
    /// count is the index of the current page in the data list and countMax is the list's length;
    /// countMax stays 0 until Init runs.
    /// </summary>
    private int count = 0;
    private int countMax = 0;

    /// <summary>
    /// dragCount counts drag events since the press and becomes -1 once a direction has been
    /// chosen, latching until the next press. moveFlag becomes 1 after a swipe so the following
    /// click opens no link. bx is the press x position.
    /// </summary>
    private int dragCount = 0;
    private int moveFlag = 0;
    private float bx = 0.0f;


    private void Awake () {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {        
        animator = GetComponent<Animator> ();
    }
    


    public void OnPointerDown (PointerEventData eventData) {
        Debug.Log ("BannerController OnPointerDown");
        // Reset on every press so each gesture gets a fresh swipe decision and its own click
        // permission.
        bx = eventData.position.x;

        dragCount = 0;
        moveFlag   = 0;
    }

    public void OnPointerUp (PointerEventData eventData) {
        
    }

    public void OnPointerClick (PointerEventData eventData) {
        
        Debug.Log ("BannerController OnPointerClick");

        // Opens the link only when this gesture did not trigger a swipe.
        if ( moveFlag == 0 ) {
            Link (CSVData.bunnerDataList[count].url);
        }
    }

    public void OnDrag (PointerEventData eventData) {
        
        if ( dragCount != -1 ) {
            dragCount++;
        }
        // The direction is decided on the fourth drag event, ignoring early small movement. For a
        // press at x=500 and a fourth event at x=420, dragDistance is 80, so the finger moved left
        // and the next page slides in. A distance of exactly 0 counts as right.
        if ( dragCount > 3 ) {
            dragCount = -1;

            float dragDistance = bx - eventData.position.x;

            if ( dragDistance > 0 ) {
                 Debug.Log ("左へ");
                 startLeft();
            } else {
                Debug.Log ("右へ");
                startRight();
            }
            moveFlag = 1;
        }
    }

    private void startCenter () {
        animator.Play ("banner@center", 0, 0.0f);
    }


    /// <summary>
    /// Advances to the next page, wrapping past the end: with countMax 3, count 2 becomes 3, which
    /// exceeds 2, so it wraps to 0.
    /// </summary>
    private void startLeft () {
        count++;
        if (count > countMax-1) {
            count = 0;
        }
        Debug.Log ("startLeft count = " + count);

        tex_in = CSVData.bunnerDataList[count].tex;

        RawImage_center.texture = tex_out;
        RawImage_right.texture = tex_in;

        animator.Play ("banner@left", 0, 0.0f);
    }

    

    /// <summary>
    /// Goes back one page, wrapping from 0 to countMax-1, which is 2 when there are three pages;
    /// the incoming texture is staged on the left image.
    /// </summary>
    private void startRight () {
        count--;
        if (count < 0) {
            count = countMax-1;
        }
        Debug.Log ("startRight count = " + count);

        tex_in = CSVData.bunnerDataList[count].tex;

        RawImage_center.texture = tex_out;
        RawImage_left.texture = tex_in;

        animator.Play ("banner@right", 0, 0.0f);
    }

    /// <summary>
    /// Makes the incoming texture the current one, so the next slide starts from it, then
    /// highlights the marker for count.
    /// </summary>
    private void endLeft () {
        Debug.Log ("BannerController endLeft");

        tex_out = tex_in;

        setNumber (count);
    }

    private void endRight () {
        tex_out = tex_in;

        Debug.Log ("BannerController endRight");
        setNumber(count);
    }

    /// <summary>
    /// Needs at least one entry in the data list, since it reads element 0 straight away.
    /// </summary>
    public void Init () {
        Debug.Log ("BannerController Init");
        count    = 0;
        countMax = CSVData.bunnerDataList.Count;

        tex_in = CSVData.bunnerDataList[count].tex;
        RawImage_center.texture = tex_in;
        tex_out = tex_in;

        

        set_b_number (countMax);
        setNumber(count);        
    }

    /// <summary>
    /// Shows as many page dots as there are pages, up to five: countMax 3 gives case 2, which turns
    /// on the first three dots and hides the rest. A count outside 1 to 5 matches no case and
    /// leaves every dot as it was.
    /// </summary>
    private void set_b_number (int countMax) {
        switch (countMax-1) {
            case 0:
            {
                b_number1.SetActive (true);
                b_number2.SetActive (false);
                b_number3.SetActive (false);
                b_number4.SetActive (false);
                b_number5.SetActive (false);
            }
            break;
            case 1:
            {
                b_number1.SetActive (true);
                b_number2.SetActive (true);
                b_number3.SetActive (false);
                b_number4.SetActive (false);
                b_number5.SetActive (false);
            }
            break;
            case 2:
            {
                b_number1.SetActive (true);
                b_number2.SetActive (true);
                b_number3.SetActive (true);
                b_number4.SetActive (false);
                b_number5.SetActive (false);
            }
            break;
            case 3:
            {
                b_number1.SetActive (true);
                b_number2.SetActive (true);
                b_number3.SetActive (true);
                b_number4.SetActive (true);
                b_number5.SetActive (false);
            }
            break;
            case 4:
            {
                b_number1.SetActive (true);
                b_number2.SetActive (true);
                b_number3.SetActive (true);
                b_number4.SetActive (true);
                b_number5.SetActive (true);
            }
            break;
        }
    }

    /// <summary>
    /// Turns on only the marker for the current page index; an index above 4 matches no case and
    /// leaves the markers unchanged.
    /// </summary>
    private void setNumber ( int count ) {
        switch (count) {
            case 0:
            {
                r_number1.SetActive (true);
                r_number2.SetActive (false);
                r_number3.SetActive (false);
                r_number4.SetActive (false);
                r_number5.SetActive (false);
            }
            break;
            case 1:
            {
                r_number1.SetActive (false);
                r_number2.SetActive (true);
                r_number3.SetActive (false);
                r_number4.SetActive (false);
                r_number5.SetActive (false);
            }
            break;
            case 2:
            {
                r_number1.SetActive (false);
                r_number2.SetActive (false);
                r_number3.SetActive (true);
                r_number4.SetActive (false);
                r_number5.SetActive (false);
            }
            break;
            case 3:
            {
                r_number1.SetActive (false);
                r_number2.SetActive (false);
                r_number3.SetActive (false);
                r_number4.SetActive (true);
                r_number5.SetActive (false);
            }
            break;
            case 4:
            {
                r_number1.SetActive (false);
                r_number2.SetActive (false);
                r_number3.SetActive (false);
                r_number4.SetActive (false);
                r_number5.SetActive (true);
            }
            break;
        }
    }


    public void Link ( string url ) {
        Debug.Log ("Link");
        Application.OpenURL (url);
    }


    void Update()
    {
        
    }
}
