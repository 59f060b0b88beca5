using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TalroDor.BallX;

public class UI_StoreMenu : MonoBehaviour
{
	//Singleton
	public static UI_StoreMenu _instance;

	//Cached fields
	[SerializeField] private Text txt_curCrystals;

	/// <summary>
	/// The singleton is set only when the store is enabled, not in Awake.
	/// </summary>
	private void OnEnable () {
		_instance = this;

		//Update text
		txt_curCrystals.text = Utils.GetCoins().ToString();
	}

	private void Update () {
		//Update text
		txt_curCrystals.text = Utils.GetCoins().ToString();
	}

	//Shows a rewarded advertisement that gives free crystals
	public void Pressed_FreeCrystals () {
		// If the ad is not ready, the press does nothing and no callback runs.
		if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
	}

	//Handle reward callback from video
	void HandleShowResult (ShowResult result) {
        switch (result) {
            // Only a fully watched ad grants 20 crystals. Skipped and failed ads grant nothing.
            case ShowResult.Finished:
				//Give some crystals
				Utils.AddCoins(20);
                break;
            case ShowResult.Skipped:
                //Give nothing
                break;
            case ShowResult.Failed:
				//Give nothing
				break;
        }
    }

	//Pressed the 100 crystal buy button
	public void Pressed_100Crystals () {
		// IAPManager handles the purchase. The shown balance updates through Update.
		IAPManager._instance.Buy100Crystals();
	}

	//Pressed the 400 crystal buy button
	public void Pressed_400Crystals () {
		IAPManager._instance.Buy400Crystals();
	}

	//Pressed the 1200 crystal buy button
	public void Pressed_1200Crystals () {
		IAPManager._instance.Buy1200Crystals();
	}

	//Pressed the 2500 crystal buy button
	public void Pressed_2500Crystals () {
		IAPManager._instance.Buy2500Crystals();
	}

	//Pressed the 6000 crystal buy button
	public void Pressed_6000Crystals () {
		IAPManager._instance.Buy6000Crystals();
	}
}
