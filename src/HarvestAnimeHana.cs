using UnityEngine;

/// <summary>
/// Relays animation events from the flower animator to HarvestController.Instance.
/// </summary>
public class HarvestAnimeHana : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void hanaEnd () {
        HarvestController.Instance.hanaEnd ();
    }

    public void hanaKey6 () {
        HarvestController.Instance.hanaKey6();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
