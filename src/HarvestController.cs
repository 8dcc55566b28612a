/*
 * Plays a harvest effect. startHarvest picks flower and star sprites for a level, shows its own
 * GameObject and restarts three animators from their first frame. The object is hidden in Start
 * and stays hidden until startHarvest. hanaEnd hides it again and asks SaibaiZahyou02 to show the
 * harvest result, so control passes from the effect to that screen through hanaEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class HarvestController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and kept after Start deactivates the object, so callers can still reach
    /// the controller.
    /// </summary>
    public static HarvestController Instance;


    [SerializeField] private Animator animatorHana;
    [SerializeField] private Animator animatorHoshi;

   
    [SerializeField] private Animator animatorKemuri;

    [SerializeField] private Image hana_left_01;
    [SerializeField] private Image hana_left_02;
    [SerializeField] private Image hana_left_03;
    [SerializeField] private Image hana_left_04;
    [SerializeField] private Image hana_left_05;
    [SerializeField] private Image hana_left_06;

    [SerializeField] private Image hana_right_01;
    [SerializeField] private Image hana_right_02;
    [SerializeField] private Image hana_right_03;
    [SerializeField] private Image hana_right_04;
    [SerializeField] private Image hana_right_05;
    [SerializeField] private Image hana_right_06;


    [SerializeField] private Image hoshi01;
    [SerializeField] private Image hoshi02;
    [SerializeField] private Image hoshi03;
    [SerializeField] private Image hoshi04;
    [SerializeField] private Image hoshi05;

    /// <summary>
    /// level indexes this array directly, so level 1 loads PNG/hoshi01 and level 5 loads
    /// PNG/hoshi05; a level above 5 is outside the array.
    /// </summary>
    private string[] hanaList = new string[] {
    string.Empty,
    "hoshi01",
    "hoshi02",
    "hoshi03",
    "hoshi04",
    "hoshi05"
    };

    private void Awake () {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {    
        stopHarvest ();
    }
    

    

     public void onClick_button () {
         startHarvest (1);
     }

     

     public void hanaEnd () {
        stopHarvest ();
        SaibaiZahyou02.Instance.showSyuukaku ();
     }

     public void hanaKey6 () {
        
     }



     public void startHarvest ( int level ) {
                
        // D1 formats the level with at least one digit, so level 3 names the state 12_hoshi@3.
        string panimation = string.Format("12_hoshi@{0:D1}", level);
        
        setHana (level);
        setHoshi (level);

        // The object is activated before the Play calls so the animators start from frame 0 on an
        // active object.
        this.gameObject.SetActive(true);
        animatorHana.Play ("06_hana", 0, 0.0f);
        animatorHoshi.Play (panimation, 0, 0.0f);
        
        animatorKemuri.Play ("07_kemuri", 0, 0.0f);
     }

     private void setHoshi ( int level ) {
        // All five star images share the one sprite chosen by level.
        string rpath = "PNG/" + hanaList[level];
        hoshi01.sprite = Resources.Load<Sprite> (rpath);
        hoshi02.sprite = Resources.Load<Sprite> (rpath);
        hoshi03.sprite = Resources.Load<Sprite> (rpath);
        hoshi04.sprite = Resources.Load<Sprite> (rpath);
        hoshi05.sprite = Resources.Load<Sprite> (rpath);
     }

     private void setHana ( int level ) {
        string rpath_l, rpath_r;
        // Levels below 3 use two different flower sprites for the left and right rows; level 3 and
        // above use PNG/hana on both sides.
        if (level < 3 ) {
            rpath_l = "PNG/hana03";
            rpath_r = "PNG/hana02";
        } else {
            rpath_l = "PNG/hana";
            rpath_r = "PNG/hana";
        }
        

        

        // Resources.Load returns null when no sprite exists at the path, which leaves the image
        // without a sprite.
        hana_left_01.sprite = Resources.Load<Sprite> (rpath_l);
        hana_left_02.sprite = Resources.Load<Sprite> (rpath_l);
        hana_left_03.sprite = Resources.Load<Sprite> (rpath_l);
        hana_left_04.sprite = Resources.Load<Sprite> (rpath_l);
        hana_left_05.sprite = Resources.Load<Sprite> (rpath_l);
        hana_left_06.sprite = Resources.Load<Sprite> (rpath_l);

        hana_right_01.sprite = Resources.Load<Sprite> (rpath_r);
        hana_right_02.sprite = Resources.Load<Sprite> (rpath_r);
        hana_right_03.sprite = Resources.Load<Sprite> (rpath_r);
        hana_right_04.sprite = Resources.Load<Sprite> (rpath_r);
        hana_right_05.sprite = Resources.Load<Sprite> (rpath_r);
        hana_right_06.sprite = Resources.Load<Sprite> (rpath_r);
     }

     public void stopHarvest () {        
        this.gameObject.SetActive(false);
     }

     // Update is called once per frame
    void Update()
    {
        
    }
}
