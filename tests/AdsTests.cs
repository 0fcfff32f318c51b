/*
 * Exercises the ad manager through its public calls and the plugin's static fields. Each test
 * opens a Scene in a using block, takes the manager from TTapjoyManager.instance() and lets its
 * callbacks write their arguments into the result field as one space-joined string. The tests
 * cover the three initialization outcomes, the offer wall spending the whole balance, and the
 * banner's fetch, show, move, hide and close sequence, including a hide that arrives from the
 * plugin's own fetch-success event.
 */
using Xunit;

/// <summary>Job 14: TTapjoyManager against the ad service's stand-in.</summary>
public class AdsTests
{
	/// <summary>
	/// Last callback's arguments joined by spaces, such as "True 25 Success"; it stays null until
	/// some callback runs, which the banner test relies on.
	/// </summary>
	string result;

	void onInitialized(bool success, string reason) { result = success + " " + reason; }
	void onPoints(bool success, int points, string reason) { result = success + " " + points + " " + reason; }

	[Fact]
	public void initializeReportsSuccessRepeatAndFailure()
	{
		using (new Scene())
		{
			TTapjoyManager tapjoy = TTapjoyManager.instance();
			tapjoy.initialize("app", "secret", onInitialized);
			// "Succeess" is the exact reason text a first initialize is expected to report.
			Assert.Equal("True Succeess", result);
			Assert.True(tapjoy.isApiAvailable());

			tapjoy.initialize("app", "secret", onInitialized);
			Assert.Equal("False API already initialized", result);

			// initializationFailed is driven directly, so the static callback is set by hand
			// instead of through initialize.
			TTapjoyManager.tapjoyInitializationFinishedCallback = onInitialized;
			tapjoy.initializationFailed();
			Assert.Equal("False Failed Initialization", result);
		}
	}

	[Fact]
	public void offerWallSpendsTheWholeBalance()
	{
		using (new Scene())
		{
			TTapjoyManager tapjoy = TTapjoyManager.instance();
			tapjoy.showOffers(onPoints);
			Assert.Equal("False 0 " + TTapjoyManager.ERROR_API_NOT_INITIALIZED, result);

			tapjoy.initialize("app", "secret", null);
			tapjoy.showOffers(onPoints);
			Assert.Equal("False 0 " + TTapjoyManager.ZERO_POINTS, result);

			// With 25 points awarded, showOffers reports all 25 and the plugin balance is expected
			// to drop to 0.
			TapjoyPlugin.AwardTapPoints(25);
			tapjoy.showOffers(onPoints);
			Assert.Equal("True 25 Success", result);
			Assert.Equal(0, TapjoyPlugin.tapPoints);

			// Each failure handler reports through the static callback with zero points and its
			// own reason.
			TTapjoyManager.tapjoyOfferwallFinishedCallback = onPoints;
			tapjoy.getOfferwallTapPointsFailedHandler();
			Assert.Equal("False 0 Cannot get tappoints", result);
			TTapjoyManager.tapjoyOfferwallFinishedCallback = onPoints;
			tapjoy.spendOfferwallTapPointsFailedHandler();
			Assert.Equal("False 0 Cannot spend tappoints", result);
		}
	}

	[Fact]
	public void bannerIsFetchedShownMovedHiddenAndItsCloseHandsOnTheBalance()
	{
		using (Scene scene = new Scene())
		{
			TTapjoyManager tapjoy = TTapjoyManager.instance();
			tapjoy.initialize("app", "secret", null);
			// A hide before any show is expected to do no harm: the next show still adds the
			// banner at the given position.
			tapjoy.hideAdBannerView();
			tapjoy.showAdBannerView(onPoints, 10, 20);
			Assert.True(tapjoy.bannerAdded);
			Assert.True(TapjoyPlugin.displayAdVisible);
			Assert.Equal(new[] { 10, 20 }, new[] { TapjoyPlugin.displayAdX, TapjoyPlugin.displayAdY });

			tapjoy.hideAdBannerView();
			Assert.False(TapjoyPlugin.displayAdVisible);
			// Closing the hidden banner is expected to fire no callback, so result is still null.
			TapjoyPlugin.CloseDisplayAd();
			Assert.Null(result);

			tapjoy.showAdBannerView(onPoints, 30, 40);
			Assert.True(TapjoyPlugin.displayAdVisible);
			Assert.Equal(new[] { 30, 40 }, new[] { TapjoyPlugin.displayAdX, TapjoyPlugin.displayAdY });
			TapjoyPlugin.AwardTapPoints(8);
			// Closing the shown banner hands on the 8 awarded points as a success.
			TapjoyPlugin.CloseDisplayAd();
			Assert.Equal("True 8 Success", result);

			// A hide asked while the first fetch is pending keeps the banner hidden, and the next show shows it.
			Scene.resetGame();
			// The manager is taken again after resetGame instead of reusing the earlier reference.
			tapjoy = TTapjoyManager.instance();
			// Subscribing the hide to the fetch-success event makes it arrive while the first
			// fetch is completing.
			TapjoyPlugin.getDisplayAdSucceeded += tapjoy.hideAdBannerView;
			tapjoy.showAdBannerView(onPoints, 10, 20);
			Assert.False(TapjoyPlugin.displayAdVisible);
			tapjoy.showAdBannerView(onPoints, 10, 20);
			Assert.True(TapjoyPlugin.displayAdVisible);

			// The action is checked only through the line it writes to the log.
			tapjoy.sendPPAAction("level_done");
			Assert.Contains("Ad service action complete: level_done", scene.log.ToString());
		}
	}
}
