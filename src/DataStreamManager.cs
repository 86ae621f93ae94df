using UnityEngine;

// Ticket refill timers and ad cooldowns, kept across scenes; loaded from and saved to gameData.
public class DataStreamManager : MonoBehaviour
{
	public static DataStreamManager instance;

	public float Time_occupation_T;
	public float Time_raid_T;
	public float Time_defense_T;
	public float Time_event_T;
	public int max_ticket_1_ins;
	public int max_ticket_2_ins;
	public float[] TimeBuff = new float[20];
	public bool[] BuffBool = new bool[20];

	// A new 0_Logo makes this again: the newer one replaces the kept one.
	void Awake()
	{
		if (instance != null)
			Destroy(instance.gameObject);
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// DataManager must have loaded gameData (its Start runs first).
	void Start()
	{
		DataManager.GameData d = Singleton<DataManager>.Instance.gameData;
		// A new save has no time yet: start a full wait.
		Time_occupation_T = d.NormalTime > 0 ? d.NormalTime : DataBaseScript.instance.Max_Ticket_1_Time();
		Time_raid_T = d.RaidTime > 0 ? d.RaidTime : DataBaseScript.instance.Max_Ticket_2_Time();
		Time_defense_T = d.DefenseTime > 0 ? d.DefenseTime : DataBaseScript.instance.Max_Ticket_1_Time();
		Time_event_T = d.EventTime > 0 ? d.EventTime : DataBaseScript.instance.Max_Ticket_2_Time();
		for (int i = 0; i < d.LastTime_Buff.Length; i++)
		{
			TimeBuff[i] = d.LastTime_Buff[i];
			BuffBool[i] = TimeBuff[i] > 0;
		}
		SetTimeData_Research_data();
	}

	public void SetTimeData_Research_data()
	{
		max_ticket_1_ins = DataBaseScript.instance.Max_Ticekt_1();
		max_ticket_2_ins = DataBaseScript.instance.Max_Ticekt_2();
	}

	void Update()
	{
		float t1 = DataBaseScript.instance.Max_Ticket_1_Time();
		float t2 = DataBaseScript.instance.Max_Ticket_2_Time();
		// Defense and event tickets have no table of their own; they follow tickets 1 and 2.
		GameScript_Main m = GameScript_Main.instance;
		if (m != null)
		{
			m.Ticket_1 = Refill(m.Ticket_1, ref Time_occupation_T, max_ticket_1_ins, t1);
			m.Ticket_2 = Refill(m.Ticket_2, ref Time_raid_T, max_ticket_2_ins, t2);
			m.Ticket_3 = Refill(m.Ticket_3, ref Time_defense_T, max_ticket_1_ins, t1);
			m.Ticket_4 = Refill(m.Ticket_4, ref Time_event_T, max_ticket_2_ins, t2);
		}
		else
		{
			DataManager.GameData d = Singleton<DataManager>.Instance.gameData;
			d.NormalTicket = Refill(d.NormalTicket, ref Time_occupation_T, max_ticket_1_ins, t1);
			d.RaidTicket = Refill(d.RaidTicket, ref Time_raid_T, max_ticket_2_ins, t2);
			d.DefenseTicket = Refill(d.DefenseTicket, ref Time_defense_T, max_ticket_1_ins, t1);
			d.EventTicket = Refill(d.EventTicket, ref Time_event_T, max_ticket_2_ins, t2);
		}

		for (int i = 0; i < TimeBuff.Length; i++)
		{
			if (BuffBool[i])
			{
				TimeBuff[i] -= Time.deltaTime;
				if (TimeBuff[i] <= 0)
				{
					TimeBuff[i] = 0;
					BuffBool[i] = false;
					if (Shop_Script.instance != null)
						Shop_Script.instance.Check_Video_Btn();
				}
			}
		}
	}

	// Below the maximum the timer runs and adds one ticket at 0; at the maximum it waits full.
	int Refill(int ticket, ref float time_, int max_, float full_)
	{
		if (ticket >= max_)
		{
			time_ = full_;
			return ticket;
		}
		time_ -= Time.deltaTime;
		if (time_ <= 0)
		{
			ticket++;
			time_ = full_;
		}
		return ticket;
	}
}
