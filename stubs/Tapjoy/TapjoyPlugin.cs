// Plain stand-in for the ad service's plug-in (an ad service, not rebuilt), with every event and call that
// TTapjoyManager uses. Connecting succeeds; the offer wall closes at once; the tap-point balance starts at
// 0 (unpaid) and only a test's own AwardTapPoints adds to it; the display ad does what it is asked, and
// the host's CloseDisplayAd raises BannerClosedCallback.
using System;
using UnityEngine;

public enum TapjoyDisplayAdSize
{
	SIZE_320X50
}

public enum TapjoyViewType
{
	OFFERWALL
}

public class TapjoyPlugin : MonoBehaviour
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;
	public static event Action<TapjoyViewType> viewClosed;
	public static event Action<int> getTapPointsSucceeded;
	public static event Action getTapPointsFailed;
	public static event Action<int> spendTapPointsSucceeded;
	public static event Action spendTapPointsFailed;
	public static event Action getDisplayAdSucceeded;
	public static event Action getDisplayAdFailed;
	public static event Action BannerClosedCallback;

	public static int tapPoints;
	public static bool displayAdVisible;
	public static int displayAdX, displayAdY;
	public static TapjoyDisplayAdSize displayAdSize;

	public static void EnableLogging(bool enable)
	{
		Debug.Log("Ad service logging: " + enable);
	}

	public static void RequestTapjoyConnect(string appID, string secretKey)
	{
		connectCallSucceeded?.Invoke();
	}

	public static void ShowOffers()
	{
		viewClosed?.Invoke(TapjoyViewType.OFFERWALL);
	}

	public static void GetTapPoints()
	{
		getTapPointsSucceeded?.Invoke(tapPoints);
	}

	public static void SpendTapPoints(int points)
	{
		if (points > tapPoints)
		{
			spendTapPointsFailed?.Invoke();
			return;
		}
		tapPoints -= points;
		spendTapPointsSucceeded?.Invoke(tapPoints);
	}

	public static void GetDisplayAd()
	{
		getDisplayAdSucceeded?.Invoke();
	}

	public static void ShowDisplayAd()
	{
		displayAdVisible = true;
	}

	public static void HideDisplayAd()
	{
		displayAdVisible = false;
	}

	public static void MoveDisplayAd(int x, int y)
	{
		displayAdX = x;
		displayAdY = y;
	}

	public static void SetDisplayAdSize(TapjoyDisplayAdSize size)
	{
		displayAdSize = size;
	}

	public static void ActionComplete(string actionID)
	{
		Debug.Log("Ad service action complete: " + actionID);
	}

	/// <summary>Test-side: points that the user earned with an ad service's offer.</summary>
	public static void AwardTapPoints(int points)
	{
		tapPoints += points;
	}

	/// <summary>Host-side: the user closes the display ad.</summary>
	public static void CloseDisplayAd()
	{
		BannerClosedCallback?.Invoke();
	}
}
