/*
 * Controls a second cat animation through the animator bool run, plus a bonus object that both
 * startAnimation and stopAnimation leave visible. Start stops the run animation. Tapping the bonus
 * sets CMZahyou's fronTukareFlag and switches the cm toggle on, which fires the toggle's
 * value-changed listeners if it was off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NekoController02 : MonoBehaviour
{
    public static NekoController02 Instance;

    private Animator animator;


    [SerializeField] private GameObject bouns;

    [SerializeField] private Toggle cm;


    private void Awake () {
        animator = GetComponent<Animator> ();

        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {    
        Debug.Log ("NekoController02 start02");

        

        stopAnimation ();
    }


     
     public void bouns_PointerDown () {
         Debug.Log ("bouns_PointerDown");
         
         CMZahyou.Instance.fronTukareFlag = 1;

         cm.isOn = true;

     }

     public void startAnimation () {         
         bouns.SetActive (true);        
         animator.SetBool ("run", true);        
     }

    public void stopAnimation () {
         bouns.SetActive (true);        
         animator.SetBool ("run", false);
    }


      
     public void animationEnd10 () {
         Debug.Log ("animationEnd10");

     }
    


    // Update is called once per frame
    void Update()
    {
        
    }
}
