using UnityEngine.Advertisements;

public class AdsController
{
	private static AdsController instance;
	public System.Action onVideoFinished;

	public static AdsController Instance()
	{
		if (instance == null)
		{
			instance = new AdsController();
		}
		return instance;
	}

	/// <summary>
	/// Shows the skippable video if one is ready; it grants nothing.
	/// </summary>
	public void TryToShowVideoBannerSkipable()
	{
		if (Advertisement.IsReady("video"))
		{
			Advertisement.Show("video");
		}
	}

	/// <summary>
	/// Shows the rewarded video if one is ready; onVideoFinished runs only when it was watched to its end.
	/// </summary>
	public void TryToShowVideoBanner()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished && onVideoFinished != null)
		{
			onVideoFinished();
		}
	}
}
