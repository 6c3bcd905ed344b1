// Stand-in for the ad network's SDK: banners write a line, a reward is always ready, and a rewarded or
// interstitial ad writes a line and ends 1 s of game time later with the callback's 发放奖励, unless its
// close button (CloseAd) ends it first with 关闭广告.
using UnityEngine;

public class AdNetwork : TJComponent, TJAD.IShowBanner, TJAD.IRemoveBanner, TJAD.IShowInsert, TJAD.IShowReward, TJAD.IRewardReady {
	private CallbackInfo playing;

	public void ShowBanner(TJAD.Param param){
		Debug.Log ("AD: banner shown");
	}

	public void RemoveBanner(TJAD.Param param){
		Debug.Log ("AD: banner removed");
	}

	public bool RewardReady(TJAD.Param param){
		return true;
	}

	public void ShowInsert(TJAD.Param param){
		Play ("interstitial", param.cbi);
	}

	public void ShowReward(TJAD.Param param){
		Play ("rewarded video", param.cbi);
	}

	private void Play(string kind, CallbackInfo cbi){
		Debug.Log ("AD: playing a " + kind);
		playing = cbi;
		MyTimer.Do (this, () => End (cbi, TJAD.Result.发放奖励), 1f);
	}

	public void CloseAd(){
		End (playing, TJAD.Result.关闭广告);
	}

	private void End(CallbackInfo cbi, TJAD.Result result){
		if (cbi != null && cbi == playing) {
			playing = null;
			cbi.Run (result);
		}
	}
}
