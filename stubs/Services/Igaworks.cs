// Stand-in for the IGAWorks Unity SDK (IgaworksUnityPluginAOS: Common, Adpopcorn, Coupon, LiveOps).
using System.Collections.Generic;

namespace IgaworksUnityAOS
{
	public static class IgaworksUnityPluginAOS
	{
		public delegate void onClosedOfferwallPage();
		public delegate void onGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey);
		public delegate void onDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey);
		public delegate void onSendCouponSucceed(string msg, int itemKey, string itemName, long quantity);
		public delegate void onSendCouponFailed(string msg);

		public static onClosedOfferwallPage OnClosedOfferwallPage;
		public static onGetRewardInfo OnGetRewardInfo;
		public static onDidGiveRewardItemRequestResult OnDidGiveRewardItemRequestResult;
		public static onSendCouponSucceed OnSendCouponSucceed;
		public static onSendCouponFailed OnSendCouponFailed;

		public static void InitPlugin() { }

		public static class Common
		{
			// Rewards earned and not yet given: {rewardkey, quantity}.
			public static List<string[]> pendingRewards = new List<string[]>();

			public static void startApplication() { }
			public static void endSession() { }
			public static void setClientRewardEventListener() { }
			public static void firstTimeExperience(string name) { }

			public static void getClientPendingRewardItems()
			{
				foreach (string[] r in pendingRewards.ToArray())
					OnGetRewardInfo?.Invoke("campaign", "Adpopcorn", r[1], "cv", r[0]);
			}

			public static void didGiveRewardItem(string cv, string rewardkey)
			{
				pendingRewards.RemoveAll(r => r[0] == rewardkey);
				OnDidGiveRewardItemRequestResult?.Invoke(true, rewardkey);
			}
		}

		public static class Adpopcorn
		{
			public static void setAdpopcornOfferwallEventListener() { }
			/// <summary>
			/// This stub opens nothing, unlike the SDK, which shows the offerwall. The closed event
			/// comes only from EarnRewardAndClose.
			/// </summary>
			public static void openOfferwall() { }

			// Test/host: the user earned a reward on the offerwall and closed it.
			public static void EarnRewardAndClose(string rewardkey, int quantity)
			{
				Common.pendingRewards.Add(new[] { rewardkey, quantity.ToString() });
				OnClosedOfferwallPage?.Invoke();
			}
		}

		public static class Coupon
		{
			public static int dialogShown;

			/// <summary>
			/// This stub only counts calls, while the SDK shows a coupon dialog.
			/// </summary>
			public static void showCouponDialog(bool show) { dialogShown++; }

			// Test/host: the coupon server's answer.
			public static void Succeed(long quantity) { OnSendCouponSucceed?.Invoke("OK", 0, "GEM", quantity); }
			public static void Fail(string msg) { OnSendCouponFailed?.Invoke(msg); }
		}

		public static class LiveOps
		{
			public static void requestPopupResource() { }
			public static void showPopUp(string spaceKey) { }
		}
	}
}

namespace IgaworksUnityAOS.UserMessage
{
	// src only names this namespace in using directives.
	public class UserMessageInfo { }
}

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	public class IgawLiveOpsPopupUnityEventListener { }

	public class AJPLiveOpsPopupUnityEventListener
	{
		public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) { }
	}
}
