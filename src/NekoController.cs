/*
 * Animates the cat character and the plant pot beside it through the integer animator parameter
 * astate, chosen from the plant state passed to setState. setState caches its arguments, swaps
 * flower and pot sprites and picks a starting loop. The animationEnd callbacks then count finished
 * loops and move between loops, so the cat cycles through motions that depend on the state.
 * Touches on the cat, speech bubble and bonus object go to SaibaiZahyou02, the sound controller or
 * a bonus dialog. The bonus and ad callbacks reset the balloon flags and re-run setState with the
 * cached arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NekoController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake together with the animator cache, so other scripts can call setState before
    /// this object's Start runs.
    /// </summary>
    public static NekoController Instance;

    private Animator animator;

    [SerializeField] private Animator animator_f01;
    [SerializeField] private Animator animator_f02;

    /// <summary>
    /// Each countN counts completed runs of astate N and is reset when that loop is entered, so the
    /// thresholds in the animationEnd callbacks measure repeats of the current loop.
    /// </summary>
    private int count1 = 0;
    private int count2 = 0;
    private int count3 = 0;
    private int count4 = 0;
    private int count5 = 0;
    private int count6 = 0;
    private int count7 = 0;
    private int count8 = 0;
    private int count9 = 0;
    private int count10 = 0;

    /// <summary>
    /// Copy of the last state given to setState, read by the loop transitions.
    /// </summary>
    private SaibaiZahyou02.State state;


    [SerializeField] private Image flower001_01;
    [SerializeField] private Image flower001_02;

    [SerializeField] private Image anime01_01;


    [SerializeField] private Image hachi_011;
    [SerializeField] private Image hachi_012;

    [SerializeField] private GameObject bouns;


    /// <summary>
    /// Arguments of the last setState call, replayed by the parameterless overload and by the bonus
    /// and ad callbacks.
    /// </summary>
    private int _flowerIndex;
    private int _Khachi;
    private SaibaiZahyou02.State _s;


    private void Awake () {
        animator = GetComponent<Animator> ();

        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {    
        
    }


    public void bounsSetActive ( bool b ) {
        bouns.SetActive (b);                
    }

    


    /// <summary>
    /// Plays a video ad. On completion it grants the reward by setting RewardZahyou's
    /// fronTukareFlag and calling CMZahyou.leveUp; on failure it skips the reward. Both paths clear
    /// the balloon flags and re-apply the cached state, so the cat leaves the balloon loop either
    /// way.
    /// </summary>
    private void dougaStart () {
        Debug.Log ("dougaStart");

        

        

        
        AppLovinManager.Instance.play (
        new AdFurikunOptions () {
            finishedPlayingDelegate = () => {
                Debug.Log ("finishedPlayingDelegate");                
                RewardZahyou.Instance.fronTukareFlag = 1;
                
                CMZahyou.Instance.leveUp ();
                Fuusen.Instance.fuusenFlag   = false;
                Fuusen.Instance.fuusenActive = false;
                setState (_s, _flowerIndex, _Khachi);                
                return;
            },
            failedPlayingDelegate = () => {
                Debug.Log ("failedPlayingDelegate");
                Fuusen.Instance.fuusenFlag   = false;
                Fuusen.Instance.fuusenActive = false;
                setState (_s, _flowerIndex, _Khachi);
                return;
            },

        });


    }
     
     public void bouns_PointerDown () {
         Debug.Log ("bouns_PointerDown");

        // Clearing fuusenActive before setState makes it start loop 1 or 2 instead of the balloon
        // loop 10.
        Fuusen.Instance.fuusenFlag   = false;
        Fuusen.Instance.fuusenActive = false;
        setState (_s, _flowerIndex, _Khachi);

        

        
         
        // Shows the bonus dialog: the back choice only plays a sound, and the video choice starts
        // the ad.
        Window02Zahyou.show (new AlertViewOptions() {
            type = AlertType.p_bonus,
            modoruDelegate = () => {
                Debug.Log ("modoruDelegate");
                SoundController.Instance.play_pirori ();
                return;
            },

            dougaDelegate = () => {
                Debug.Log ("dougaDelegate");                                                
                dougaStart ();
                return;
            },            
        } );
     }

     public void fukipng_PointerDown () {
         Debug.Log ("fukipng_PointerDown");
     }

     public void fuki_PointerDown () {
         Debug.Log ("fuki_PointerDown");

         

         // Unlike neko_PointerUp, this forwards the tap even in s_tukare or s_kareta and plays no
         // reaction loop.
         SaibaiZahyou02.Instance.onClick_neko();
         
            
         
     }

     public void fuki_PointerUp () {
         
     }



     public void pi_PointerDown (PointerEventData data) {
         Debug.Log ("pi_PointerDown" + data.position);

         SoundController.Instance.play_pi ();

         

         
     }

     public void pi_PointerUp () {
         
     }

     public void neko_PointerDown () {
         Debug.Log ("neko_PointerDown");


         // Touches are ignored in s_tukare and s_kareta, and the check reads
         // SaveData.Instance.state rather than the state field set by setState. Otherwise loop 8
         // starts, and since animationEnd08 moves nowhere it holds until release.
         if ( SaveData.Instance.state == SaibaiZahyou02.State.s_tukare ||
                SaveData.Instance.state == SaibaiZahyou02.State.s_kareta ) {
            
        } else {
            count8 = 0;
            startAnimation (8);
        }
     }

     public void neko_PointerUp () {
         Debug.Log ("neko_PointerUp");

         if ( SaveData.Instance.state == SaibaiZahyou02.State.s_tukare ||
                SaveData.Instance.state == SaibaiZahyou02.State.s_kareta ) {
            
        } else {

            // Release forwards the tap to SaibaiZahyou02 and starts loop 9, which returns to the
            // state's usual loop after one run.
            SaibaiZahyou02.Instance.onClick_neko();

            count9 = 0;
            startAnimation (9);
        }

        
     }


     private void clearCount () {
         count1 = 0;
         count2 = 0;
         count3 = 0;
         count4 = 0;
         count5 = 0;
         count6 = 0;
         count7 = 0;
         count8 = 0;
         count9 = 0;
         count10 = 0;
     }

     public void setState () {
         setState (_s, _flowerIndex, _Khachi);
     }

     /// <summary>
     /// Both flower animators restart from their first frame on every call, and all loop counters
     /// are cleared before the new loop is chosen.
     /// </summary>
     public void setState ( SaibaiZahyou02.State s, int flowerIndex, int Khachi ) {
         
         _s = s;
        _flowerIndex = flowerIndex;
        _Khachi = Khachi;

         

         animator_f01.Play ("flower001_01@01", 0, 0.0f);
         animator_f02.Play ("flower001_02@01", 0, 0.0f);

         

         

         state = s;
         clearCount ();
         
         // Sprite paths come from format strings: for a harvest state with flowerIndex 2 and
         // Khachi 3, the flower paths are PNG/flower003_01 and PNG/flower003_02 and the pot paths
         // are PNG/hachi_031 and PNG/hachi_032. s_idle, s_tukare and s_kareta always use flower
         // number 000 and pot 1.
         switch (s) {
             case SaibaiZahyou02.State.s_idle:
             {
                 

                string path01 = string.Format ("PNG/flower{0:D3}_01", 0);
                string path02 = string.Format ("PNG/flower{0:D3}_02", 0);
                 
                 var a = Resources.Load<Sprite> (path02);
                 var b = Resources.Load<Sprite> (path02);

                 flower001_01.sprite = a;
                 flower001_02.sprite = b;

                 string path_cm01 = string.Format ("PNG/hachi_0{0:D1}1", 1);
                 string path_cm02 = string.Format ("PNG/hachi_0{0:D1}2", 1);
                 
                 var c = Resources.Load<Sprite> (path_cm01);
                 var d = Resources.Load<Sprite> (path_cm02);

                hachi_011.sprite = c;
                hachi_012.sprite = d;

                 

                 
                 // While the balloon is active the cat plays loop 10, which alternates with 11;
                 // otherwise loop 1 starts the idle cycle.
                 if ( Fuusen.Instance.fuusenActive == false ) {
                     startAnimation (1);
                 } else {
                     startAnimation (10);
                 }
             }
             break;

             case SaibaiZahyou02.State.s_saibai:
             {                 
                string path01 = string.Format ("PNG/flower{0:D3}_01", 0);
                string path02 = string.Format ("PNG/flower{0:D3}_02", 0);
                 
                 var a = Resources.Load<Sprite> (path01);
                 var b = Resources.Load<Sprite> (path02);

                 flower001_01.sprite = a;
                 flower001_02.sprite = b;

                 

                 string path_cm01 = string.Format ("PNG/hachi_0{0:D1}1", Khachi);
                 string path_cm02 = string.Format ("PNG/hachi_0{0:D1}2", Khachi);
                 
                 var c = Resources.Load<Sprite> (path_cm01);
                 var d = Resources.Load<Sprite> (path_cm02);

                hachi_011.sprite = c;
                hachi_012.sprite = d;

                 

                 if ( Fuusen.Instance.fuusenActive == false ) {
                     startAnimation (1);
                 } else {
                     startAnimation (10);
                 }
             }
             break;

             // Both harvest states show the grown flower, numbered flowerIndex+1, and start at
             // loop 2.
             case SaibaiZahyou02.State.s_syuukakku:
             case SaibaiZahyou02.State.s_syuuanime:
             {
                 string path01 = string.Format ("PNG/flower{0:D3}_01", flowerIndex+1);
                string path02 = string.Format ("PNG/flower{0:D3}_02", flowerIndex+1);
                 
                 var a = Resources.Load<Sprite> (path01);
                 var b = Resources.Load<Sprite> (path02);

                 flower001_01.sprite = a;
                 flower001_02.sprite = b;

                 

                 string path_cm01 = string.Format ("PNG/hachi_0{0:D1}1", Khachi);
                 string path_cm02 = string.Format ("PNG/hachi_0{0:D1}2", Khachi);
                 
                 var c = Resources.Load<Sprite> (path_cm01);
                 var d = Resources.Load<Sprite> (path_cm02);

                hachi_011.sprite = c;
                hachi_012.sprite = d;
                 

                 if ( Fuusen.Instance.fuusenActive == false ) {
                     startAnimation (2);
                 } else {
                     startAnimation (10);
                 }
             }
             break;

             case SaibaiZahyou02.State.s_tukare:
             {
                string path01 = string.Format ("PNG/flower{0:D3}_01", 0);
                string path02 = string.Format ("PNG/flower{0:D3}_02", 0);
                 
                 var a = Resources.Load<Sprite> (path02);
                 var b = Resources.Load<Sprite> (path02);

                 flower001_01.sprite = a;
                 flower001_02.sprite = b;

                 string path_cm01 = string.Format ("PNG/hachi_0{0:D1}1", 1);
                 string path_cm02 = string.Format ("PNG/hachi_0{0:D1}2", 1);
                 
                 var c = Resources.Load<Sprite> (path_cm01);
                 var d = Resources.Load<Sprite> (path_cm02);

                hachi_011.sprite = c;
                hachi_012.sprite = d;
                 
                     // animationEnd07 moves nowhere, so the cat stays in loop 7 until setState is
                     // called again.
                     startAnimation (7);
                
             }
             break;

             case SaibaiZahyou02.State.s_kareta:
             {
                string path01 = string.Format ("PNG/flower{0:D3}_01", 0);
                string path02 = string.Format ("PNG/flower{0:D3}_02", 0);
                 
                 var a = Resources.Load<Sprite> (path02);
                 var b = Resources.Load<Sprite> (path02);

                 flower001_01.sprite = a;
                 flower001_02.sprite = b;

                 string path_cm01 = string.Format ("PNG/hachi_0{0:D1}1", 1);
                 string path_cm02 = string.Format ("PNG/hachi_0{0:D1}2", 1);
                 
                 var c = Resources.Load<Sprite> (path_cm01);
                 var d = Resources.Load<Sprite> (path_cm02);

                hachi_011.sprite = c;
                hachi_012.sprite = d;
                 
                     startAnimation (7);
                
             }
             break;
         }
     }

     /// <summary>
     /// Loop 1 hands over to loop 2 on its seventh completion (count1 &gt; 6).
     /// </summary>
     public void animationEnd01 () {
         count1++;
         if (count1 > 6) {
             count2 = 0;
             startAnimation (2);
         }
     }

     /// <summary>
     /// After four runs of loop 2 the next loop depends on the state: s_idle goes to 3, s_saibai to
     /// 4 and s_syuukakku to 5. Any other state, such as s_syuuanime, keeps repeating loop 2.
     /// </summary>
     public void animationEnd02 () {
         count2++;
         if (count2 > 3) {            
             if (state == SaibaiZahyou02.State.s_idle) {
                 
                     count3 = 0;
                     startAnimation (3);
                 
             } else if (state == SaibaiZahyou02.State.s_saibai) {
                 count4 = 0;
                 startAnimation (4);
             } else if (state == SaibaiZahyou02.State.s_syuukakku) {
                 count5 = 0;
                 startAnimation (5);
             } else {
             }             
         }
     }

     /// <summary>
     /// Loop 3 moves to loop 4 after four runs; only s_idle reaches loop 3.
     /// </summary>
     public void animationEnd03 () {
         count3++;
         if (count3 > 3) {
             count4 = 0;
             startAnimation (4);
         }
     }

     /// <summary>
     /// After two runs of loop 4, s_idle goes back to loop 1, closing the cycle 1, 2, 3, 4; any
     /// other state moves on to loop 6.
     /// </summary>
     public void animationEnd04 () {
         count4++;
         if (count4 > 1) {
             if (state == SaibaiZahyou02.State.s_idle) {
                 count1 = 0;
                                  
                 
                     
                 startAnimation (1);
             } else {
                 count6 = 0;
                 startAnimation (6);

                 
             }

             
         }

         
     }

     /// <summary>
     /// Loop 5 returns to loop 2 after seven runs, so s_syuukakku alternates between loops 2 and 5.
     /// </summary>
     public void animationEnd05 () {
         count5++;
         if (count5 > 6) {
             count2 = 0;
             startAnimation (2);
         }
     }

     /// <summary>
     /// Loop 6 returns to loop 1 after seven runs, so s_saibai cycles through loops 1, 2, 4 and 6.
     /// </summary>
     public void animationEnd06 () {
         count6++;
         if (count6 > 6) {
             count1 = 0;
             startAnimation (1);
         }
     }

     public void animationEnd07 () {
         
     }
     
     public void animationEnd08 () {

     }

     /// <summary>
     /// count9 was reset to 0 when loop 9 began, so this branch runs on its first completion.
     /// </summary>
     public void animationEnd09 () {
         count9++;
         if (count9 > 0) {
             if (state == SaibaiZahyou02.State.s_syuukakku) {
                 count2 = 0;
                 startAnimation (2);
             } else {
                 count1 = 0;
                 startAnimation (1);
             }
         }

     }

     /// <summary>
     /// Loops 10 and 11 switch to each other on every completion, so the balloon animation runs
     /// until setState picks another loop.
     /// </summary>
     public void animationEnd10 () {
        startAnimation (11);

        

     }

     public void animationEnd11 () {
        startAnimation (10);

     }





     /// <summary>
     /// The animator reads the integer parameter astate to choose which loop plays.
     /// </summary>
     private void startAnimation ( int no ) {
        animator.SetInteger ("astate", no);        
     }



    // Update is called once per frame
    void Update()
    {
        
    }
}
