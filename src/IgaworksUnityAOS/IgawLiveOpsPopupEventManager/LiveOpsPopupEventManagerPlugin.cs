namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	using IgaworksUnityAOS.IgawLiveOpsPopupEventManager;

	using UnityEngine;

	internal class LiveOpsPopupEventManagerPlugin 
	{
		private AndroidJavaObject popupEventMgrAndroidObject;

		/// <summary>
		/// [IGAWorks 라이브옵스 팝업 플러그인] 관련 Android Java 객체를 생성합니다.
		/// </summary>
		/// <param name="listener">팝업 이벤트 리스너 정의</param> 
		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener){
			
			// The current activity is passed to the Java constructor as its context.
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			// Keeping the AndroidJavaObject in a field holds the Java reference alive as long as
			// this instance exists.
			this.popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", activity, new AJPLiveOpsPopupUnityEventListener(listener));
		}
	}	
}
