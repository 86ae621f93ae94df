using UnityEngine;

using IgaworksUnityAOS.UserMessage;
using IgaworksUnityAOS;

public class Adpopcon_Listener : MonoBehaviour
{
	//------------------------
	public GameObject SENDGETGOLDOB;
	//-------------------------------
	
	public bool TestMode;
	/// <summary>
	/// Total reward quantity received this session. It is shown on screen only in TestMode.
	/// </summary>
	private int GetGoldTest;
	private void OnGUI(){
		if(TestMode) {
			GUI.Label(new Rect(100, 200, 100, 100), GetGoldTest.ToString());
		}
	}

	private void Awake()
	{
		GetGoldTest = 0;
		
		Debug.Log(":::::: AWAKE ::::::");
		// 광고 SDK를 초기화합니다.
		IgaworksUnityPluginAOS.InitPlugin();
		// 광고 SDK의 앱 통계를 호출합니다.
		IgaworksUnityPluginAOS.Common.startApplication();
		// 리워드 이벤트 리스너를 등록합니다.
		IgaworksUnityPluginAOS.Common.setClientRewardEventListener();
		// 어드팝콘 이벤트 리스너를 등록합니다.
		IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();
		
		// 유저가 어드팝콘 월 퇴장 시 유저에게 보상을 지급할 때 사용되는 콜백 함수를 등록합니다.
		IgaworksUnityPluginAOS.OnClosedOfferwallPage = new IgaworksUnityPluginAOS.onClosedOfferwallPage(mOnClosedOfferwallPage);
		// SetRewardEventListener 를 통해 RewardItem 발생시 유저에 대한 보상 처리를 하고자 할 때 호출됩니다.
		IgaworksUnityPluginAOS.OnGetRewardInfo = new IgaworksUnityPluginAOS.onGetRewardInfo(mOnGetRewardInfo);
		// 광고 SDK에서 인식된 유저의 보상 지급내역을 조회하고, 조회한 내역에 대해 정상적으로 보상을 지급했는지에 대한 콜백함수 등록
		IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = new IgaworksUnityPluginAOS.onDidGiveRewardItemRequestResult(mOnDidGiveRewardItemRequestResult);
	}
	
	// 사용자의 리워드 지급 가능 내역 발생 시 호출됩니다.
	private void mOnGetRewardInfo (string campaignkey, string campaignname, string quantity, string cv, string rewardkey) {
		Debug.Log(":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);
		// int.Parse throws if quantity is not an integer string. That skips both the SDK
		// acknowledgement and the grant below.
		GetGoldTest += int.Parse(quantity);
		
		int getgem = int.Parse(quantity);
		
		// The SDK is told the reward was given before the local duplicate check, so a repeated
		// rewardkey is acknowledged again.
		IgaworksUnityPluginAOS.Common.didGiveRewardItem(cv, rewardkey);
		
		// Each rewardkey is marked in PlayerPrefs, so the same key never grants gems twice on this
		// device. RequireReceiver logs an error if SENDGETGOLDOB has no GetGold.
		if(PlayerPrefs.GetInt(rewardkey) == 0) {
			SENDGETGOLDOB.SendMessage("GetGold",getgem,SendMessageOptions.RequireReceiver);
			PlayerPrefs.SetInt(rewardkey,1);
		}
	}
	
	// 광고 SDK에서 인식된 유저의 보상 지급내역을 조회하고, 조회한 내역에 대해 정상적으로 보상을 지급했는지에 대한 콜백
	private void mOnDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey) {
		Debug.Log(":::::: mOnDidGiveRewardItemRequestResult :::::: " );
		Debug.Log(":::::: isSuccess >>>>> " + isSuccess);
		Debug.Log(":::::: rewardkey >>>>> " + rewardkey);
	}
	
	// 어드팝콘 광고창 퇴장 시 호출되는 콜백
	private void mOnClosedOfferwallPage () {
		// Pending rewards requested here arrive through mOnGetRewardInfo, which is registered in
		// Awake.
		IgaworksUnityPluginAOS.Common.getClientPendingRewardItems();
	}
}
