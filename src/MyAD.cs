/*
 * Static front end for ad calls: each method looks up a TJAD interface component on the GameObject
 * that last ran Awake and forwards a fresh TJAD.Param to it. Nothing works before that Awake,
 * because Instance is still null. When a component is missing, banner calls do nothing and
 * RewardReady reports false. Insert and reward calls instead answer their callback at once with
 * TJAD.Result.没有广告.
 */
using UnityEngine;

public class MyAD : MonoBehaviour {
	private static MyAD Instance;

	private void Awake(){
		Instance=this;
	}

	public static void ShowBanner(bool show){
		// Showing and removing are looked up as separate components, so a host may supply only one
		// of the two.
		TJAD.IShowBanner interf_show = Instance.GetComponent<TJAD.IShowBanner>();
		TJAD.IRemoveBanner interf_remove = Instance.GetComponent<TJAD.IRemoveBanner>();
		TJAD.Param param = new TJAD.Param();
		if(show){
			if(interf_show != null){
				interf_show.ShowBanner(param);
			}
		}else{
			if (interf_remove != null) {
				interf_remove.RemoveBanner(param);
			}
		}
	}

	public static void ShowInsert(CallbackInfo cbi){
		// A blank callback is put in place of null so that the no-component branch always has
		// something to Run.
		if (cbi == null) {
			cbi = new CallbackInfo();
		}

		TJAD.IShowInsert interf_insert = Instance.GetComponent<TJAD.IShowInsert>();

		if (interf_insert != null) {
			TJAD.Param param = new TJAD.Param();
			param.cbi = cbi;
			interf_insert.ShowInsert(param);
		} else {
			cbi.Run(TJAD.Result.没有广告);
		}
	}

	public static void ShowReward(CallbackInfo cbi){
		if (cbi == null) {
			cbi = new CallbackInfo();
		}

		TJAD.IShowReward interf_reward = Instance.GetComponent<TJAD.IShowReward>();

		if (interf_reward != null) {
			if (cbi == null) {
				cbi = new CallbackInfo();
			}

			TJAD.Param param = new TJAD.Param();
			param.cbi = cbi;
			interf_reward.ShowReward(param);
		} else {
			cbi.Run(TJAD.Result.没有广告);
		}
	}

	public static bool RewardReady(){
		TJAD.IRewardReady interf_reward = Instance.GetComponent<TJAD.IRewardReady>();
		if (interf_reward != null) {
			TJAD.Param param = new TJAD.Param();
			return interf_reward.RewardReady(param);
		} else {
			return false;
		}
	}
}
