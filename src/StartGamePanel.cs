/*
 * Drives the start screen: each time it is enabled, it refreshes which buttons are visible and
 * shows the saved coin total. The rating button stays visible while the "showMarket" switch allows
 * it and no market visit has completed; the market callback stores a flag and re-runs the check to
 * hide it.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 开始界面面板
/// </summary>
public class StartGamePanel : MonoBehaviour
{
    public GameObject FiveStar;
    public GameObject AboutUs;

    public GameObject AboutUsPanel;
    public GameObject ClockInPanel;

    public Text Coins;

    void OnEnable()
    {
        CheckIsShowButton();
        // GetInt returns 0 when "totalcoins" was never saved, so a new player sees 0.
        Coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
    }

    public void OpenClockInDialog()
    {
        this.ClockInPanel.SetActive(true);
    }

    private void CheckIsShowButton() {

        // "FiveStar" defaults to 0, so the button shows until the market callback stores 1.
        if (LorroFenAdManager.Instance.CanShowSwich("showMarket") && PlayerPrefs.GetInt("FiveStar", 0) == 0)
        {
            FiveStar.gameObject.SetActive(true);
        } else {
            FiveStar.gameObject.SetActive(false);
        }

        // Unlike the rating button, this depends only on the "kefu" switch.
        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))
        {
            AboutUs.gameObject.SetActive(true);
        }
        else
        {
            AboutUs.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示关于
    /// </summary>
    public void OpenAboutUsPanel() {
        AboutUsPanel.SetActive(true);
    }

    /// <summary>
    /// 关闭关于界面
    /// </summary>
    public void CloseAboutUsPanel() {
        AboutUsPanel.SetActive(false);
    }

    /// <summary>
    /// 去商店
    /// </summary>
    public void GoToMarket() {
        Debug.Log("去商店");

        LorroFenAdManager.Instance.GoToMarket((string onfinish) => {
            
            Debug.Log("好评完毕");

            PlayerPrefs.SetInt("FiveStar", 1);
            // Saving at once keeps the flag even if the app closes before PlayerPrefs would
            // otherwise be written.
            PlayerPrefs.Save();
            
            // Re-checking hides the rating button now, rather than on the next enable.
            CheckIsShowButton();
        });
    }
}
