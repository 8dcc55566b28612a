/*
 * Drives a pressable button through animator states and fires its serialized onClick event only
 * after both the down animation has finished and a click has arrived, in either order. flag
 * records which of the two came first, and animation-end callbacks advance the sequence from down
 * to press, up and idle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{   
    private Animator animator;

    [SerializeField] private UnityEvent onClick;
    /// <summary>
    /// 0 after a press, 1 if the down animation ended before the click, 2 if the click came first.
    /// </summary>
    private int flag = 0;

    public int interactableFlag = 1;

    // Start is called before the first frame update
    void Start()
    {        
        animator = GetComponent<Animator> ();
        startAnimation (0);
    }

    
    public void OnPointerDown (PointerEventData eventData) {        
        // Any interactableFlag other than 1 makes presses and clicks do nothing.
        if ( interactableFlag == 1 ) {
            animator.Play ("ButtonAnime@down", 0, 0.0f);
            flag = 0;
        } else {
            
        }
    }

    public void OnPointerUp (PointerEventData eventData) {        
    }

    public void OnPointerClick (PointerEventData eventData) {        
        if ( interactableFlag == 1 ) {
            if ( flag == 1 ) {
                animator.Play ("ButtonAnime@up", 0, 0.0f);
            } else {
                flag = 2;    
            }
        } else {
            
        }

        

        

        
    }




    

    private void EndAnimationDown () {
        animator.Play ("ButtonAnime@press", 0, 0.0f);

        // If the click has already arrived, the up animation replaces the press state at once;
        // otherwise the click will start it.
        if ( flag == 2 ) {
            animator.Play ("ButtonAnime@up", 0, 0.0f);
        } else {
            flag = 1;
        }
    }

    private void EndAnimationUp () {
        // Invokes onClick at most once per press, because flag is reset before the call.
        if( flag > 0) {
            flag = 0;
            Debug.Log ("onClick.Invoke 押した処理を開始する ---" + gameObject.name);
            onClick.Invoke ();
        }
        
        animator.Play ("ButtonAnime@idle", 0, 0.0f);
    }

    /// <summary>
    /// In the astate-driven sequence, onClick fires only when the down animation ended before the
    /// click (flag 1).
    /// </summary>
    private void endAnimation00 () {
        if ( flag == 1 ) {
            flag = 0;
            Debug.Log ("onClick " + gameObject.name);
            onClick.Invoke ();
        }
    }

    private void endAnimation01 () {
        if ( flag == 0 ) {
            startAnimation (3);
        }
    }

    private void endAnimation02 () {
        startAnimation (0);
    }

    private void key2Animation01 () {
        
    }

    private void key2Animation02 () {
        
    }

    


    /// <summary>
    /// Sets the animator's integer parameter astate; Start puts it at 0.
    /// </summary>
    private void startAnimation ( int no ) {
        animator.SetInteger ("astate", no);        
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
