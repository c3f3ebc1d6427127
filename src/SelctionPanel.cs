/*
 * Shows the guide panel when the scene starts unless the saved "Guide" preference holds a nonzero
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class SelctionPanel : MonoBehaviour
{
    public GameObject GuidePanel;

    public static bool IsFinishGuide
    {
        get
        {
            // A missing key reads as 0, so the guide counts as unfinished on first run.
            return PlayerPrefs.GetInt("Guide", 0) != 0;
        }
    }
    void Start()
    {
        CheckForGuidePanel();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void CheckForGuidePanel()
    {
        // The panel is hidden first, so it stays visible only when the guide is unfinished.
        GuidePanel.SetActive(false);
        if (!IsFinishGuide)
        {
            GuidePanel.SetActive(true);
        }
    }
}
