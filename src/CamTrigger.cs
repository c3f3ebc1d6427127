using UnityEngine;

/// <summary>
/// Shows the safety panel when an object tagged "ptank" enters, nearly freezes time, then disables
/// itself so it fires only once.
/// </summary>
public class CamTrigger : MonoBehaviour
{
    public GameObject saftyins;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ptank")
        {
            saftyins.SetActive(true);
            Time.timeScale = 0.00001f;
            gameObject.SetActive(false);
        }
    }
}
