// Stands in for the ad SDK's manager (an ad service, not rebuilt): it shows nothing and prints one
// line naming what would show. The ad server's switches are the comma-separated names in the
// environment variable AD_SWITCHES (none when it is unset).
using System;
using System.Linq;

public class LorroFenAdManager
{
	public static readonly LorroFenAdManager Instance = new LorroFenAdManager();

	public void ShowInterstitial(string pageType, bool state, Action callback)
	{
		Console.WriteLine($"[ad] interstitial for \"{pageType}\"");
		callback?.Invoke();
	}

	public void ShowBanner(int anchor, string pageType)
	{
		Console.WriteLine($"[ad] banner for \"{pageType}\" at anchor {anchor}");
	}

	public bool CanShowSwich(string swichType)
	{
		string switches = Environment.GetEnvironmentVariable("AD_SWITCHES") ?? "";
		return switches.Split(',', StringSplitOptions.TrimEntries).Contains(swichType);
	}

	/// <summary>
	/// Opens no store: the callback runs at once, as on the return from the store's rating page.
	/// </summary>
	public void GoToMarket(Action<string> onFinish)
	{
		Console.WriteLine("[ad] market: the store's rating page would open");
		onFinish("");
	}
}
