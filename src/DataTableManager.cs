/*
 * Loads each CSV table from Resources once in Awake into dictionaries keyed by the first column,
 * and serves translated text. Rows splits a file on newlines, strips carriage returns, drops blank
 * lines and splits cells on every comma with no quoting, so a cell cannot hold a comma. Load
 * matches each header name to a public field of the row class by reflection and converts the cell
 * to that field's type. Other scripts read the ref dictionaries directly, and GetLanguageData
 * picks the text column from the PlayerPrefs "Language" key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

// Data tables: CSV files in Resources/, one row per line, the first column is the key.
public class DataTableManager : Singleton<DataTableManager>
{
	/// <summary>
	/// One row shape shared by the turret, fighter ship, mothership and item tables; a field whose
	/// name is not in a table's header stays 0.
	/// </summary>
	public class ItemData
	{
		public int ITEM_TP;
		public int ITEM_LP;
		public int ITEM_BUYPRICE;
		public int ITEM_STAR;
		public int ITEM_SP_INDEX;
		public float ITEM_DAMAGE;
		public float ITEM_SPEED;
		public int ITEM_UPPRICE;
		public int ITEM_UNLOCK_LV;
	}

	public class StageData
	{
		public int STAGE_LV;
		public int STAGE_KILLMONSTER;
		public int STAGE_M1;
		public int STAGE_M2;
		public int STAGE_M3;
		public int STAGE_M4;
		public int STAGE_M5;
		public int STAGE_BOSS;
		public int STAGE_G1;
		public int STAGE_G2;
		public float STAGE_MOVERSPEED;
		public float STAGE_INTERVAL;
		public int STAGE_BG_NUM;
	}

	public class PlanetBattleData
	{
		public int PB_M_LV;
		public int PB_B_LV;
		public int PB_MAP;
		public int PB_OBSTACLE;
		public int PB_BGM;
		public float PB_TIME_MAKE;
		public int PB_MATERIAL_1_INDEX;
		public int PB_MATERIAL_2_INDEX;
		public int PB_MATERIAL_1_PERSENT;
		public int PB_MATERIAL_2_PERSENT;
		public int PB_REDGEM;
		public int PB_BOSS_INDEX;
		public int PB_M1_INDEX;
		public int PB_M2_INDEX;
		public int PB_M3_INDEX;
		public int PB_M_MAX_NUMB;
		public int PB_M2_PERSENT;
		public int PB_M3_PERSENT;
	}

	public class BossRaidData
	{
		public int BR_M_LV;
		public int BR_B_LV;
		public int BR_MAP;
		public int BR_OBSTACLE;
		public int BR_BGM;
		public float BR_TIME_MAKE;
		public int BR_MATERIAL_1_INDEX;
		public int BR_MATERIAL_2_INDEX;
		public int BR_MATERIAL_1_PERSENT;
		public int BR_MATERIAL_2_PERSENT;
		public int BR_PLANET;
		public int BR_BOSS_INDEX;
		public int BR_M1_INDEX;
		public int BR_M2_INDEX;
		public int BR_M3_INDEX;
		public int BR_M_MAX_NUMB;
		public int BR_M2_PERSENT;
		public int BR_M3_PERSENT;
	}

	public class ResearchData
	{
		public int RS_TYPE;      // 0 planet, 1 blue gem, 2 silver, 3 gold, 4 red gem
		public int RS_PRICE;
		/// <summary>
		/// Growth factor per level for the research price, applied as a power in
		/// DataBaseScript.Price.
		/// </summary>
		public float RS_RATE;
		public float RS_BASE;
		public float RS_STEP;
		public int RS_MAXLV;
		public string RS_SUFFIX;
	}

	public class SkillData
	{
		public int SK_PRICE;
		public int SK_BASE;
		public int SK_STEP;
	}

	public class SkillBaseData
	{
		public int SB_PRICE;
		public int SB_COLDTIME;
		public int SB_DURATION;
		public int SB_ATSPEED;
		/// <summary>
		/// Indexes into refSkill: the effect percent of the CT row shortens the cooldown and that
		/// of the DR row lengthens the duration.
		/// </summary>
		public int SB_CT_ROW;
		public int SB_DR_ROW;
	}

	public Dictionary<int, ItemData> refTurret;
	public Dictionary<int, ItemData> refFship;
	public Dictionary<int, ItemData> refMship;
	public Dictionary<int, ItemData> refItem;
	public Dictionary<int, StageData> refStage;
	public Dictionary<int, PlanetBattleData> refPlanetBattle;
	public Dictionary<int, BossRaidData> refBossRaid;
	public Dictionary<int, ResearchData> refResearch;
	public Dictionary<int, SkillData> refSkill;
	public Dictionary<int, SkillBaseData> refSkillBase;
	/// <summary>
	/// Keeps each language row whole, with the key still in column 0, so a column index can pick
	/// the language.
	/// </summary>
	Dictionary<int, string[]> refLanguage;

	void Awake()
	{
		refTurret = Load<ItemData>("Table_Turret");
		refFship = Load<ItemData>("Table_Fship");
		refMship = Load<ItemData>("Table_Mship");
		refItem = Load<ItemData>("Table_Item");
		refStage = Load<StageData>("Table_Stage");
		refPlanetBattle = Load<PlanetBattleData>("Table_PlanetBattle");
		refBossRaid = Load<BossRaidData>("Table_BossRaid");
		refResearch = Load<ResearchData>("Table_Research");
		refSkill = Load<SkillData>("Table_Skill");
		refSkillBase = Load<SkillBaseData>("Table_SkillBase");

		refLanguage = new Dictionary<int, string[]>();
		List<string[]> lang = Rows("Table_Language");
		// Starts at 1 to skip the header row.
		for (int r = 1; r < lang.Count; r++)
			refLanguage[int.Parse(lang[r][0])] = lang[r];

		DontDestroyOnLoad(this);
	}

	static List<string[]> Rows(string name)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in Resources.Load<TextAsset>(name).text.Split('\n'))
		{
			// Removes the \r left by Windows line endings, so the last cell of a row matches
			// cleanly.
			string l = line.TrimEnd('\r');
			// Lines holding only whitespace are skipped, including a trailing empty line.
			if (l.Trim().Length > 0)
				rows.Add(l.Split(','));
		}
		return rows;
	}

	// Header names are the row class's field names; column 0 is the key.
	static Dictionary<int, T> Load<T>(string name) where T : new()
	{
		List<string[]> rows = Rows(name);
		Dictionary<int, T> table = new Dictionary<int, T>();
		for (int r = 1; r < rows.Count; r++)
		{
			T row = new T();
			// Every header name must be a public field of T, and each row needs at least as many
			// cells as the header, or the load throws.
			for (int c = 1; c < rows[0].Length; c++)
			{
				FieldInfo f = typeof(T).GetField(rows[0][c]);
				string v = rows[r][c];
				// Strings are stored as they are; other types are converted with invariant culture
				// so that 1.5 parses on any locale.
				f.SetValue(row, f.FieldType == typeof(string) ? v : System.Convert.ChangeType(v, f.FieldType, CultureInfo.InvariantCulture));
			}
			// Parsed after the fields, so a duplicate key keeps the last row.
			table[int.Parse(rows[r][0])] = row;
		}
		return table;
	}

	// Column 1 is English, then the languages in DataManager.CheckLanguage order; missing or empty cells fall back to English.
	public string GetLanguageData(int index)
	{
		// An index absent from the table throws rather than returning empty text.
		string[] row = refLanguage[index];
		// The default Language value 0 maps to column 1.
		int col = PlayerPrefs.GetInt("Language") + 1;
		// A language column that is missing from a short row or left empty falls through to column
		// 1.
		if (col < row.Length && row[col] != string.Empty)
			return row[col];
		return row[1];
	}
}
