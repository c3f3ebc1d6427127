using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds Up by name; renaming it silently skips the load.
        Invoke("Up", 2f);
    }

    void Up()
    {
        SceneManager.LoadScene(1);
    }
}
