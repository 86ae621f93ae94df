/*
 * Keeps one instance alive across scenes. It passes scores and achievements to Play Game Services
 * while the player is signed in, and reports first-time events to IGAWorks. It also turns the
 * services' snapshot answers into messages sent to GameScript_Main. Awake assigns the GPGManager
 * event fields rather than adding to them, so it replaces any handlers set before it. Save
 * results, load results, the saved-game choice and its cancel each map to their own message name,
 * and loaded data is decoded from UTF-8 into a string.
 */
using UnityEngine;
using Prime31;

public class SocialManager : MonoBehaviour {
	public static SocialManager instance;

	// Leaderboards: 2 DPS, 3 space, 4 planet battle, 5 boss raid.
	public string[] Rank_ID = new string[] { "rank_0", "rank_1", "rank_dps", "rank_space", "rank_planet", "rank_bossraid" };
	// Achievements: space above 10, 50, 100, 200, 500.
	public string[] Achieve_ID = new string[] { "achieve_space10", "achieve_space50", "achieve_space100", "achieve_space200", "achieve_space500" };

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		GPGManager.saveSnapshotSucceededEvent = saveSnapshotSucceeded;
		GPGManager.saveSnapshotFailedEvent = saveSnapshotFailed;
		GPGManager.loadSnapshotSucceededEvent = loadSnapshotSucceeded;
		GPGManager.loadSnapshotFailedEvent = loadSnapshotFailed;
		GPGManager.snapshotListUserSelectedSnapshotEvent = snapshotSelected;
		GPGManager.snapshotListCanceledEvent = snapshotListCanceled;
	}

	public void RankEnd(int board_, long value_)
	{
		// When the player is not signed in, the score is dropped. board_ indexes Rank_ID, so 2
		// submits to rank_dps.
		if (PlayGameServices.isSignedIn())
			PlayGameServices.submitScore(Rank_ID[board_], value_);
	}

	public void AchieveEnd(int num_)
	{
		if (PlayGameServices.isSignedIn())
			PlayGameServices.unlockAchievement(Achieve_ID[num_], true);
	}

	public void IGAWORKS_First(string name_)
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.firstTimeExperience(name_);
	}

	//PLAY GAMES ANSWERS -> GameScript_Main
	void saveSnapshotSucceeded()
	{
		GameScript_Main.instance.SendMessage("saveend");
	}

	void saveSnapshotFailed(string error_)
	{
		GameScript_Main.instance.SendMessage("saveend_error");
	}

	void loadSnapshotSucceeded(GPGSnapshot snapshot_)
	{
		if (snapshot_.hasDataAvailable)
			GameScript_Main.instance.SendMessage("loadend", System.Text.Encoding.UTF8.GetString(snapshot_.snapshotData));
		else
			GameScript_Main.instance.SendMessage("loadend_error");
	}

	void loadSnapshotFailed(string error_)
	{
		GameScript_Main.instance.SendMessage("loadend_error_2");
	}

	void snapshotSelected(GPGSnapshotMetadata metadata_)
	{
		GameScript_Main.instance.SendMessage("load_data_new");
	}

	void snapshotListCanceled()
	{
		GameScript_Main.instance.SendMessage("load_cancel_new");
	}
}
