using UnityEngine;
using DG.Tweening;
public class LevelPanel : MonoBehaviour
{
    public GameObject GuidePanel;
    void OnEnable()
    {
        // Runs on every enable, so the banner is requested again each time this panel reappears.
        LorroFenAdManager.Instance.ShowBanner(80,"main");
    }

    // Start is called before the first frame update
    void Start()
    {
        CheckForGuidePanel();
    }
    void CheckForGuidePanel()
    {
        // Hide first so the guide shows only while SelctionPanel.IsFinishGuide is false.
        GuidePanel.SetActive(false);
        if (!SelctionPanel.IsFinishGuide)
        {
            GuidePanel.SetActive(true);
        }
    }
    public void FinishGuide()
    {
        // Only persists the flag; the GuidePanel itself is not deactivated here.
        PlayerPrefs.SetInt("Guide", 1);
        PlayerPrefs.Save();
    }
}
