using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Materialchanger : MonoBehaviour
{

    public Material green;
    public Material red;
    public Material yellow;



    // Start is called before the first frame update
    void Start()
    {
        // Only values 1 to 3 change the look; any other value keeps the renderer's current
        // material.
        if (MM_Manager.CurrentBike == 1)
        {
            // Needs a Renderer on this object, or this throws.
            this.gameObject.GetComponent<Renderer>().material = green;
        }
        if (MM_Manager.CurrentBike == 2)
        {
            this.gameObject.GetComponent<Renderer>().material = red;
        }
        if (MM_Manager.CurrentBike == 3)
        {
            this.gameObject.GetComponent<Renderer>().material = yellow;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
