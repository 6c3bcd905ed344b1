public class TJAD {
	public enum Result {
		发放奖励,
		没有广告,
		关闭广告
	}

	public class Param {
		public CallbackInfo cbi;
	}

	public interface IShowBanner : TJInterface {
		void ShowBanner(Param param);
	}

	public interface IRemoveBanner : TJInterface {
		void RemoveBanner(Param param);
	}

	public interface IShowInsert : TJInterface {
		void ShowInsert(Param param);
	}

	public interface IShowReward : TJInterface {
		void ShowReward(Param param);
	}

	public interface IRewardReady : TJInterface {
		bool RewardReady(Param param);
	}
}
