using System.Collections.Generic;

/// <summary>
/// This is the SDK contract. Ads are shown or checked by a pageType string, and banners take an
/// anchor value.
/// </summary>
public interface ILorroFenSdk{
    //初始化接口
    void Init();

    //关闭中插的接口
    void CloseAllAd();//关闭所有广告但是不包括邮箱
    void CloseAd(int adType);//关闭指定类型的广告

    //充值接口
    /// <summary>
    /// Purchases are made through Pay with a product id, name, description and an integer price.
    /// </summary>
    void Pay(string productid, string productname, string productdesc, int price);
    void CheckPay();
  
    void UseRedemptionCode(string redeemCode);

 //插屏接口
    bool HasInterstitial(string pageType);
    void ShowInterstitial(string pageType, bool state);

    //横幅接口
    void ShowBanner(int anchor, string pageType);
    void HideBanner();
    bool HasBanner(string pageType);

    //视频接口
    void ShowVideo(string pageType, bool state);
    bool HasVideo(string pageType);

    //ICONS
    void ShowNative(float width, float height, float x, float y, string pageType);
    bool HasNative(string pageType);
    void HideNative();

    //服务器开关接口
    bool CanShowSwich(string swichType);

    //隐藏广告标识接口
    bool ShowAdTip();

    //邮箱及客服号拨号接口
    void CallPhone(string number);
    void OpenEmail();
    bool SkipQQ(string number);

    //是否跳转包含广告
    bool IncludeAd();

    //退出游戏广告接口
    void ShowExit();
    /// <summary>
    /// This overload takes a state flag in addition to the plain ShowExit.
    /// </summary>
    void ShowExit(bool state);

    //应用商店好评
    bool CanShowMarket();
    void GotoMarket();

    //判断开关今日是否跳出
    bool JudgeSwitch();

    //关卡接口
    void SetLevel(int level);
    /// <summary>
    /// Levels are set with an int but started, failed and finished with a string.
    /// </summary>
    void StartLevel(string level);
    void FailLevel(string level);
    void FinishLevel(string level);
    void OnPlayerLevel(int level);

    //打点接口
    void OnEvent(string eventId);
    /// <summary>
    /// Events can be sent with just an id, or with key-value data and, optionally, an int value.
    /// </summary>
    void OnEvent(string eventId, Dictionary<string, string> dic);
    void OnEventValue(string eventId, Dictionary<string, string> dic, int value);

    //toast接口
    void ShowToast(string toast);

    int GetPpi();

}
