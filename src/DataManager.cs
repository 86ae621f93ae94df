/*
 * Holds the whole saved game state in one GameData object and stores it encrypted through
 * PlayerPrefsPro2 under the key "gameData". Awake sets the cipher key, so it must run before any
 * load or save. Start then loads an existing save. If there is no save and the current scene is
 * ThisScene, Start builds a starting state, records a player name and a language number, and saves
 * it. The same encrypted string is the payload of the cloud snapshot, so LoadData_Cloud can turn a
 * downloaded string back into gameData. The object lives across scenes and is reached as
 * Singleton<DataManager>.Instance.
 */
using UnityEngine;
using JsonFx.Json;
using Prime31;

//싱글톤의 예
//Player, Database
public class DataManager : Singleton<DataManager>
{

	/// <summary>
	/// Saved and loaded whole as one JSON object. Most arrays are fixed at 100 entries and
	/// LastTime_Buff and INAPP at 20, so any index used elsewhere must stay below those lengths.
	/// </summary>
	[System.Serializable]
	public class GameData
	{
		//Player Data ==================================================
		public string UserName;
		public string playerName;
		//---
		public int playerLevel;
		public double playerExp;
		//---
		public int Infor_PlayTime;
		public int Infor_KillMonster;
		//---
		public double sliver;
		public double gold;
		public int gem;
		public int gem_red;
		public int gem_blue;
		//---
		public int planet;
		public int NowMShip;//멀티쉽
		public int NowSpace;
		//---
		public int Maxstageclear;
		public int Maxstageclear_normal;
		public int Maxstageclear_hard;
		public int Maxstageclear_hell;
		public int Maxstageclear_firehell;
		//---
		//가차시간
		public float LastTime_GI_1;
		public float LastTime_GI_2;
		public float LastTime_GI_3;
		public float LastTime_GI_4;
		//---
		public int NormalTicket;
		/// <summary>
		/// Only hidden from the Inspector; it is still a public field of the saved class.
		/// </summary>
		[HideInInspector] public float NormalTime;
		public int RaidTicket;
		[HideInInspector] public float RaidTime;
		//---
		public int DefenseTicket;
		[HideInInspector] public float DefenseTime;
		public int EventTicket;
		[HideInInspector] public float EventTime;
		//---
		public double player_rank;

		//데이터 ---------------------------------------------------------
		public bool[] turrethave = new bool[100];
		public int[] turretlv = new int[100];	
		//---
		public bool[] fshiphave = new bool[100];
		public int[] fshiplv = new int[100];
		//---
		public bool[] shiphave = new bool[100];
		public int[] shiplv = new int[100];	
		//---
		public int[] SkillLv = new int[100];
		public int[] UpgradeLv = new int[100];	
		public int[] material_etc = new int[100];
		//---
		public bool[] Item_Have= new bool[100];
		public int[] Item_Lv = new int[100];
		//----------------------------------------------------------------
		public bool[] turret_onoff = new bool[100];
		public bool[] fship_onoff = new bool[100];
		public bool[] Item_onoff = new bool[100];
		public bool[] Skill_Bool = new bool[100];
		//물리데미지 시간
		public int[] turret_plus = new int[100];// 0,1 / 2,3 ,4,5
		public int[] Item_plus = new int[100];// 0,1 / 2,3 ,4,5
		public int[] fship_plus = new int[100];// 0,1 / 2,3 ,4,5
		//---
		public float[] LastTime_Buff = new float[20];
		//인앱 획득 배열
		public int[] INAPP = new int[20];
		//---
		public int[] QuestLv = new int[100];
	}
	/// <summary>
	/// The only scene in which a missing save gets created. In any other scene with no save,
	/// gameData keeps its empty defaults and nothing is written.
	/// </summary>
	public string ThisScene;
	public GameData gameData = new GameData ();
	
	private string UserID;

	/// <summary>
	/// Shows the OnGUI Delete and Save buttons.
	/// </summary>
	public bool TestMode;
	
	/// <summary>
	/// Unity runs Awake before Start, so the key is in place before Start's HasKey and GetClass
	/// calls.
	/// </summary>
	void Awake() {
		PlayerPrefsPro2.Init ("YOUR_SECRET_KEY");

		DontDestroyOnLoad(this);
	}
	
	void Start () {
		
		if (PlayerPrefsPro2.HasKey ("gameData")) {
			
			Debug.Log ("Data Load : 기존데이터");
			// Replaces the default-constructed object with the stored one.
			gameData = PlayerPrefsPro2.GetClass<GameData> ("gameData");
		
		} else if(Application.loadedLevelName == ThisScene) {
			
			// Starting kit: turrets and ships 0 and 1 owned, ship and space 1 selected, skill 4
			// and turret 1 switched on, and 1 gold.
			gameData.turrethave [0] = true;
			gameData.turrethave [1] = true;
			gameData.shiphave [0] = true;
			gameData.shiphave [1] = true;
			gameData.NowMShip = 1;
			gameData.NowSpace = 1;
			gameData.Skill_Bool[4] = true;
			//=================================
			gameData.turret_onoff [1] = true;
			//=================================
			gameData.gold = 1;

			gameData.playerName = CheckID();

			CheckLanguage();
			
			// Saving at once makes every later Start take the load branch, so the starting kit and
			// language detection run only while no save exists.
			SaveData();

			Debug.Log("NotFound : gameData Key");
			Debug.Log("Data Create : 데이터 생성");
		}
	}
	
	/// <summary>
	/// Maps the system language name to a number from 0 to 9 and stores it in plain PlayerPrefs
	/// under "Language". Unlisted languages get 0, the same as English; for example "Japanese"
	/// gives 2. The label scripts use this number to index FontManager.Font_UI, so that array needs
	/// an entry for each number used here.
	/// </summary>
	void CheckLanguage()
	{
		int Language_Num_ = 0;

		var Lang_Check = Application.systemLanguage.ToString();

		if (Lang_Check.Equals ("English")) {

			Language_Num_ = 0;

		} else if (Lang_Check.Equals ("Korean")) {
			
			Language_Num_ = 1;

		} else if (Lang_Check.Equals ("Japanese")) {
			
			Language_Num_ = 2;
			
		} else if (Lang_Check.Equals ("Chinese")) {
			
			Language_Num_ = 3;
			
		} else if (Lang_Check.Equals ("Thai")) {
			
			Language_Num_ = 4;
			
		} else if (Lang_Check.Equals ("Indonesian")) {
			
			Language_Num_ = 5;
			
		} else if (Lang_Check.Equals ("Russian")) {
			
			Language_Num_ = 6;
			
		} else if (Lang_Check.Equals ("Vietnamese")) {
			
			Language_Num_ = 7;
			
		} else if (Lang_Check.Equals ("Portuguese")) {
			
			Language_Num_ = 8;
			
		} else if (Lang_Check.Equals ("German")) {
			
			Language_Num_ = 9;
			
		} else {

			Language_Num_ = 0;

		}
				
		PlayerPrefs.SetInt ("Language", Language_Num_);

				
		Debug.Log (Application.systemLanguage);		
	}
	
	/// <summary>
	/// Builds the name once from the first six characters of the device identifier plus "Player"
	/// and keeps it under "USERID". Later calls return the stored value, so the name stays the same
	/// for the device until the preferences are wiped.
	/// </summary>
	string CheckID () 
	{
		if (PlayerPrefs.GetString ("USERID") == string.Empty) {
			UserID = SystemInfo.deviceUniqueIdentifier.Substring (0, 6) + "Player";
			PlayerPrefs.SetString ("USERID", UserID);
		} else {
			UserID = PlayerPrefs.GetString ("USERID");
		}
		return UserID;
	}
	
	//클라우드---------------------------------------------------------
	public void SaveData_Cloud()
	{
		// When the player is not signed in, nothing is uploaded. The payload is the same base64
		// encrypted JSON that SaveData writes locally.
		if (PlayGameServices.isSignedIn ()) {
			
			string IntoStringData_ = PlayerPrefsPro2.GetStringData ("gameData", gameData);
			
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes (IntoStringData_);
			PlayGameServices.saveSnapshot ("USERDATA_GCC", true, bytes, "USERDATA_GCC",GPGSnapshotConflictPolicy.LastKnownGood);

		}
	}

	/// <summary>
	/// An empty string leaves gameData untouched. Otherwise the decrypted data replaces gameData
	/// and is saved locally at once, so the next Start loads the cloud copy.
	/// </summary>
	public void LoadData_Cloud(string intostringd_)
	{
		if(intostringd_ != string.Empty)
		{
			gameData = PlayerPrefsPro2.GetClass_String<GameData> ("gameData", intostringd_);
			
			Singleton<DataManager>.Instance.SaveData ();
		}
		else
		{
			
		}
	}
	
	/// <summary>
	/// Overwrites the single "gameData" entry with the current in-memory state.
	/// </summary>
	public void SaveData() {
		PlayerPrefsPro2.SetClass ("gameData", gameData);
	}
	
	/// <summary>
	/// With no stored save, the in-memory gameData is kept as it is.
	/// </summary>
	public void LoadData()
	{
		if (PlayerPrefsPro2.HasKey ("gameData")) {
			
			gameData = PlayerPrefsPro2.GetClass<GameData> ("gameData");
			
		} else {
			
			Debug.Log("NotFound : gameData Key");
			
		}
	}
	
	/// <summary>
	/// Delete wipes every preference, including USERID and Language, but leaves gameData in memory.
	/// Pressing Save afterwards therefore writes that in-memory state back.
	/// </summary>
	void OnGUI()
	{
		//경고!!!!
		//삭제하는 느낌으로 만들지 마랏!!!
		if (TestMode == true) {
			
			if (GUI.Button (new Rect (Screen.width/2, 0, 100, 50), "Delete"))
			{
				PlayerPrefsPro2.DeleteAll ();
				
				DebugManager.instance.GetData ("Data Delete");
			}
						
			if (GUI.Button (new Rect (0, 0, 100, 100), "Save")) {
				SaveData ();
			}
		}
	}

	/// <summary>
	/// Wipes all preferences and removes this object. Unity then treats the cached component as
	/// null, so the next Singleton&lt;DataManager&gt;.Instance access finds or creates another
	/// DataManager.
	/// </summary>
	public void Delete_AllData()
	{
		PlayerPrefsPro2.DeleteAll ();
		Destroy (gameObject);
	}
}
