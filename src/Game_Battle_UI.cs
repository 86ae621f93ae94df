/*
 * Drives the battle screen's panels from the shared GameScript_Battle_Game.GameState: Update reads
 * it every frame, and SetUI turns on the panels for that state and turns off the rest. Escape
 * switches between Act and Pause and sets Time.timeScale to 0 or 1. Game_Clear and Game_Over both
 * set Wait first. A coroutine then steps through WinUI or LoseUI to Win or Lose, three seconds
 * apart, before writing to DataManager and filling the result labels. Mission_Manager.MODE 0 or 1
 * picks the normal or hard branch wherever the class branches on mode.
 */
using System.Collections;
using UnityEngine;
public class Game_Battle_UI : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake so other scripts can reach this component; if several exist, the last one
	/// to wake wins.
	/// </summary>
	public static Game_Battle_UI instance;
	[HideInInspector]
	public bool endgame;
	[HideInInspector]
	public bool cleargame_desall_enemy;
	public GameObject OB_SHIELD;
	public GameObject OB_DEATH;
	/// <summary>
	/// Index 0 is shown for MODE 0 and index 1 for MODE 1 in Start.
	/// </summary>
	public GameObject[] UI_START_VIEW;
	public GameObject UI_BLACK;
	public GameObject UI_START;
	public GameObject UI_NORMAL;
	public GameObject UI_PAUSE;
	public GameObject UI_OVER_WAIT;
	public GameObject UI_OVER_END;
	public GameObject UI_CLEAR_WAIT;
	public GameObject UI_CLEAR_END;
	public GameObject UI_LOOT_END;
	public UILabel Label_redgem;
	public UILabel Label_silver;
	public UILabel Label_planet;
	public UILabel Label_mship_mat;
	public UISprite Sprite_Mship_mat;
	public UILabel Label_mship0_mat;
	/// <summary>
	/// Result rows in the order silver, red gem, planet, Mship material, material slot 0, matching
	/// the indices used in SetUI_Result and SetUI_Result_Over.
	/// </summary>
	public GameObject[] UI_ITEM_OB;
	public GameObject UI_REWARD_2X;
	public GameObject UI_REWARD_2X_END;
	public GameObject UI_REWARD_ITEM_ONOFF;
	public GameObject UI_TOP_1;
	public GameObject UI_TOP_2;
	public GameObject UI_TOP_BANNER;
	public void SetUI_BANNER_TOP()
	{
		// REMOVE_AD of 0 means no ad-free purchase: the top bars move down 100 units to leave room
		// for the banner, otherwise they stay at the top and the banner is hidden.
		if (Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
		{
			this.UI_TOP_1.transform.localPosition = new Vector3(0f, -100f, 0f);
			this.UI_TOP_2.transform.localPosition = new Vector3(0f, -100f, 0f);
			this.UI_TOP_BANNER.SetActive(true);
		}
		else
		{
			this.UI_TOP_1.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.UI_TOP_2.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.UI_TOP_BANNER.SetActive(false);
		}
	}
	private void Awake()
	{
		Game_Battle_UI.instance = this;
		this.endgame = false;
		// Turned on at wake-up; this class never turns it off again.
		this.UI_BLACK.SetActive(true);
		// Runs in Awake, so the top bars and banner are placed before the first frame is drawn.
		this.SetUI_BANNER_TOP();
	}
	private void Start()
	{
		// A MODE other than 0 or 1 leaves both start views as they are in the scene.
		switch (Mission_Manager.instance.MODE)
		{
		case 0:
			this.UI_START_VIEW[0].SetActive(true);
			this.UI_START_VIEW[1].SetActive(false);
			break;
		case 1:
			this.UI_START_VIEW[0].SetActive(false);
			this.UI_START_VIEW[1].SetActive(true);
			break;
		}
		this.SetUI_Once();
	}
	private void SetUI_Once()
	{
		this.UI_REWARD_2X.SetActive(true);
		this.UI_REWARD_2X_END.SetActive(false);
	}
	/// <summary>
	/// Pauses only from Act, and freezes scaled time so WaitForSeconds and time-scaled movement
	/// stop.
	/// </summary>
	private void topause()
	{
		if (GameScript_Battle_Game.instance.GameState == GameState.Act)
		{
			GameScript_Battle_Game.instance.GameState = GameState.Pause;
			Time.timeScale = 0f;
		}
	}
	private void toresume()
	{
		if (GameScript_Battle_Game.instance.GameState == GameState.Pause)
		{
			GameScript_Battle_Game.instance.GameState = GameState.Act;
			Time.timeScale = 1f;
		}
	}
	/// <summary>
	/// Restores the time scale before loading the lobby scene, so leaving from the pause menu does
	/// not carry a frozen game into the next scene.
	/// </summary>
	private void toexit()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("5_Loading_tolobby");
	}
	/// <summary>
	/// Accepted only while paused. The time scale is set back to 1 first because Wait_Over uses
	/// WaitForSeconds, which runs on scaled time and would never finish at 0.
	/// </summary>
	private void togiveup()
	{
		if (GameScript_Battle_Game.instance.GameState == GameState.Pause)
		{
			Time.timeScale = 1f;
			this.Game_Over();
		}
	}
	public void Game_Clear()
	{
		this.endgame = true;
		this.cleargame_desall_enemy = true;
		GameScript_Battle_Game.instance.GameState = GameState.Wait;
		// The coroutine is started by name, so renaming Wait_Clear breaks this call without a
		// compile error.
		base.StartCoroutine("Wait_Clear");
	}
	/// <summary>
	/// Spends 3 seconds in Wait with every panel hidden, then 3 in WinUI, then enters Win.
	/// Clear_Stage_Save runs before Save_Data so that the updated best stage goes into the same
	/// DataManager.SaveData call.
	/// </summary>
	private IEnumerator Wait_Clear()
	{
		yield return new WaitForSeconds(3f);
		GameScript_Battle_Game.instance.GameState = GameState.WinUI;
		yield return new WaitForSeconds(3f);
		GameScript_Battle_Game.instance.GameState = GameState.Win;
		this.Clear_Stage_Save();
		this.Save_Data();
		yield break;
	}
	public void Game_Over()
	{
		this.endgame = true;
		GameScript_Battle_Game.instance.GameState = GameState.Wait;
		// Swaps the shield object for the death object as soon as the battle is lost.
		this.OB_SHIELD.SetActive(false);
		this.OB_DEATH.SetActive(true);
		base.StartCoroutine("Wait_Over");
	}
	/// <summary>
	/// Same six-second timing as Wait_Clear, but ends in Lose and saves through Save_Data_Over, so
	/// no rewards are credited.
	/// </summary>
	private IEnumerator Wait_Over()
	{
		yield return new WaitForSeconds(3f);
		GameScript_Battle_Game.instance.GameState = GameState.LoseUI;
		yield return new WaitForSeconds(3f);
		GameScript_Battle_Game.instance.GameState = GameState.Lose;
		this.Save_Data_Over();
		yield break;
	}
	public void Clear_Stage_Save()
	{
		switch (Mission_Manager.instance.MODE)
		{
		case 0:
			// The record changes only when this stage beats the stored best. Replaying a lower
			// stage neither lowers it nor reports a rank. RankEnd gets 4 for normal and 5 for
			// hard.
			if (Mission_Manager.instance.STAGE_NUMBER > Singleton<DataManager>.Instance.gameData.Maxstageclear_normal)
			{
				Singleton<DataManager>.Instance.gameData.Maxstageclear_normal = Mission_Manager.instance.STAGE_NUMBER;
				SocialManager.instance.RankEnd(4, Mission_Manager.instance.STAGE_NUMBER);
			}
			break;
		case 1:
			if (Mission_Manager.instance.STAGE_NUMBER > Singleton<DataManager>.Instance.gameData.Maxstageclear_hard)
			{
				Singleton<DataManager>.Instance.gameData.Maxstageclear_hard = Mission_Manager.instance.STAGE_NUMBER;
				SocialManager.instance.RankEnd(5, Mission_Manager.instance.STAGE_NUMBER);
			}
			break;
		}
	}
	public void Save_Data()
	{
		// Adds a percentage bonus taken from planet data 8 to the battle's red gems, in place. For
		// example, 50 gems with a value of 10 give 50 * 0.01 * 10 = 5, so 55. The int cast
		// truncates, so 30 gems at 3 gives 0.9, which becomes no bonus. The boosted figure is what
		// the labels show and what Save_Data_2x adds again.
		GameScript_Battle_Game.instance.Get_Redgem += (int)((float)GameScript_Battle_Game.instance.Get_Redgem * 0.01f * DataBaseScript.instance.GetPlanetData(8));
		Singleton<DataManager>.Instance.gameData.sliver += GameScript_Battle_Game.instance.Get_Silver;
		Singleton<DataManager>.Instance.gameData.gem_red += GameScript_Battle_Game.instance.Get_Redgem;
		Singleton<DataManager>.Instance.gameData.planet += GameScript_Battle_Game.instance.Get_Planet;
		// Get_Mship_Index picks the material slot. If it is 0, this line and the next both add to
		// the same slot.
		Singleton<DataManager>.Instance.gameData.material_etc[GameScript_Battle_Game.instance.Get_Mship_Index] += GameScript_Battle_Game.instance.Get_Mship_Numb;
		Singleton<DataManager>.Instance.gameData.material_etc[0] += GameScript_Battle_Game.instance.Get_Mship_0;
		// Skill stream values are truncated to int and stored in PlayerPrefs, apart from the
		// DataManager save.
		PlayerPrefs.SetInt("skill_1_stream", (int)GameScript_Battle_Game.instance.S1_CT_Stream);
		PlayerPrefs.SetInt("skill_2_stream", (int)GameScript_Battle_Game.instance.S2_CT_Stream);
		PlayerPrefs.SetInt("skill_3_stream", (int)GameScript_Battle_Game.instance.S3_CT_Stream);
		Singleton<DataManager>.Instance.SaveData();
		// The labels are filled only after the save, so they show the red-gem total with its
		// bonus.
		this.SetUI_Result();
	}
	/// <summary>
	/// A loss credits no loot; it only adds one NormalTicket in mode 0 or one RaidTicket in mode 1
	/// before saving.
	/// </summary>
	public void Save_Data_Over()
	{
		switch (Mission_Manager.instance.MODE)
		{
		case 0:
			Singleton<DataManager>.Instance.gameData.NormalTicket++;
			break;
		case 1:
			Singleton<DataManager>.Instance.gameData.RaidTicket++;
			break;
		}
		PlayerPrefs.SetInt("skill_1_stream", (int)GameScript_Battle_Game.instance.S1_CT_Stream);
		PlayerPrefs.SetInt("skill_2_stream", (int)GameScript_Battle_Game.instance.S2_CT_Stream);
		PlayerPrefs.SetInt("skill_3_stream", (int)GameScript_Battle_Game.instance.S3_CT_Stream);
		Singleton<DataManager>.Instance.SaveData();
		this.SetUI_Result_Over();
	}
	/// <summary>
	/// Adds the battle totals a second time, so with Save_Data the player ends up with twice each
	/// amount. Red gems here are the figure already raised by the bonus in Save_Data.
	/// </summary>
	public void Save_Data_2x()
	{
		Singleton<DataManager>.Instance.gameData.sliver += GameScript_Battle_Game.instance.Get_Silver;
		Singleton<DataManager>.Instance.gameData.gem_red += GameScript_Battle_Game.instance.Get_Redgem;
		Singleton<DataManager>.Instance.gameData.planet += GameScript_Battle_Game.instance.Get_Planet;
		Singleton<DataManager>.Instance.gameData.material_etc[GameScript_Battle_Game.instance.Get_Mship_Index] += GameScript_Battle_Game.instance.Get_Mship_Numb;
		Singleton<DataManager>.Instance.gameData.material_etc[0] += GameScript_Battle_Game.instance.Get_Mship_0;
		Singleton<DataManager>.Instance.SaveData();
		this.SetUI_Result_2x();
		EffectManager.instance.AudioPlay_Success(0);
	}
	public void SetUI_Result_2x()
	{
		// Shows twice each amount, matching the two credits from Save_Data and Save_Data_2x.
		this.Label_silver.text = "+" + GameScript_Battle_Game.instance.Get_Silver * 2;
		this.Label_redgem.text = "+" + GameScript_Battle_Game.instance.Get_Redgem * 2;
		this.Label_planet.text = "+" + GameScript_Battle_Game.instance.Get_Planet * 2;
		this.Label_mship_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_Numb * 2;
		this.Label_mship0_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_0 * 2;
		this.Sprite_Mship_mat.spriteName = "ms_" + GameScript_Battle_Game.instance.Get_Mship_Index;
		// Turning the object off and on again makes Unity run its OnDisable and OnEnable, which
		// restarts whatever it plays when shown.
		this.UI_REWARD_ITEM_ONOFF.SetActive(false);
		this.UI_REWARD_ITEM_ONOFF.SetActive(true);
		// Hides the 2x offer and shows its finished state, so the offer reads as used once the
		// doubled reward is credited.
		this.UI_REWARD_2X.SetActive(false);
		this.UI_REWARD_2X_END.SetActive(true);
	}
	private void Update()
	{
		// Runs every frame, so a GameState change made anywhere shows up on the next frame.
		this.SetUI();
		// Escape only switches between Act and Pause; in any other state it does nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (GameScript_Battle_Game.instance.GameState == GameState.Act)
			{
				this.topause();
			}
			else if (GameScript_Battle_Game.instance.GameState == GameState.Pause)
			{
				this.toresume();
			}
		}
	}
	public void SetUI_Result()
	{
		this.Label_silver.text = "+" + GameScript_Battle_Game.instance.Get_Silver;
		this.Label_redgem.text = "+" + GameScript_Battle_Game.instance.Get_Redgem;
		this.Label_planet.text = "+" + GameScript_Battle_Game.instance.Get_Planet;
		this.Label_mship_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_Numb;
		this.Label_mship0_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_0;
		this.Sprite_Mship_mat.spriteName = "ms_" + GameScript_Battle_Game.instance.Get_Mship_Index;
		// Each reward row is shown only when its amount is non-zero. The labels are still written
		// for hidden rows.
		if (GameScript_Battle_Game.instance.Get_Silver == 0)
		{
			this.UI_ITEM_OB[0].SetActive(false);
		}
		else
		{
			this.UI_ITEM_OB[0].SetActive(true);
		}
		if (GameScript_Battle_Game.instance.Get_Redgem == 0)
		{
			this.UI_ITEM_OB[1].SetActive(false);
		}
		else
		{
			this.UI_ITEM_OB[1].SetActive(true);
		}
		if (GameScript_Battle_Game.instance.Get_Planet == 0)
		{
			this.UI_ITEM_OB[2].SetActive(false);
		}
		else
		{
			this.UI_ITEM_OB[2].SetActive(true);
		}
		if (GameScript_Battle_Game.instance.Get_Mship_Numb == 0)
		{
			this.UI_ITEM_OB[3].SetActive(false);
		}
		else
		{
			this.UI_ITEM_OB[3].SetActive(true);
		}
		if (GameScript_Battle_Game.instance.Get_Mship_0 == 0)
		{
			this.UI_ITEM_OB[4].SetActive(false);
		}
		else
		{
			this.UI_ITEM_OB[4].SetActive(true);
		}
	}
	public void SetUI_Result_Over()
	{
		this.Label_silver.text = "+" + GameScript_Battle_Game.instance.Get_Silver;
		this.Label_redgem.text = "+" + GameScript_Battle_Game.instance.Get_Redgem;
		this.Label_planet.text = "+" + GameScript_Battle_Game.instance.Get_Planet;
		this.Label_mship_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_Numb;
		this.Label_mship0_mat.text = "+" + GameScript_Battle_Game.instance.Get_Mship_0;
		this.Sprite_Mship_mat.spriteName = "ms_" + GameScript_Battle_Game.instance.Get_Mship_Index;
		// After a loss every reward row is hidden, even though the labels are still filled.
		this.UI_ITEM_OB[0].SetActive(false);
		this.UI_ITEM_OB[1].SetActive(false);
		this.UI_ITEM_OB[2].SetActive(false);
		this.UI_ITEM_OB[3].SetActive(false);
		this.UI_ITEM_OB[4].SetActive(false);
	}
	public void SetUI()
	{
		// Both Lose and Win show UI_LOOT_END next to their end panel. Wait hides every panel. A
		// state not listed here leaves the panels as they were.
		switch (GameScript_Battle_Game.instance.GameState)
		{
		case GameState.Act:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(true);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.Pause:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(true);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.Start:
			this.UI_START.SetActive(true);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.Wait:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.LoseUI:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(true);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.Lose:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(true);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(true);
			break;
		case GameState.WinUI:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(true);
			this.UI_CLEAR_END.SetActive(false);
			this.UI_LOOT_END.SetActive(false);
			break;
		case GameState.Win:
			this.UI_START.SetActive(false);
			this.UI_NORMAL.SetActive(false);
			this.UI_PAUSE.SetActive(false);
			this.UI_OVER_WAIT.SetActive(false);
			this.UI_OVER_END.SetActive(false);
			this.UI_CLEAR_WAIT.SetActive(false);
			this.UI_CLEAR_END.SetActive(true);
			this.UI_LOOT_END.SetActive(true);
			break;
		}
	}
	private void toreward2x()
	{
		// Ad-free buyers (REMOVE_AD not 0) get the doubled reward at once. Everyone else gets it
		// only after the ad video, whose handler lives outside this class.
		if (Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
		{
			UnityAds_PELDERIX.instance.ViewViedeo_reward2x();
		}
		else
		{
			this.Save_Data_2x();
		}
	}
}
