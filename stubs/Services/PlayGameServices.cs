// Stand-in for Prime31's Play Game Services plugin (PlayGameServices, GPGManager): sign-in, snapshots, scores, achievements.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { LastKnownGood }

	public class GPGSnapshotMetadata { }

	public class GPGSnapshot
	{
		public bool hasDataAvailable;
		public byte[] snapshotData;
	}

	public static class PlayGameServices
	{
		public static bool signedIn;
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static List<string> achievements = new List<string>();

		public static bool isSignedIn() { return signedIn; }
		/// <summary>
		/// Signs in at once, while the real plugin signs in asynchronously.
		/// </summary>
		public static void authenticate() { signedIn = true; }
		// The service's screens: what was unlocked and submitted.
		public static void showAchievements() { Debug.Log("Achievements: " + string.Join(", ", achievements)); }

		public static void showLeaderboards() { Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value))); }

		public static void submitScore(string leaderboardId, long score)
		{
			if (signedIn && (!scores.ContainsKey(leaderboardId) || scores[leaderboardId] < score))
				scores[leaderboardId] = score;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (signedIn && !achievements.Contains(achievementId))
				achievements.Add(achievementId);
		}

		public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy policy)
		{
			bool ok = signedIn && (createIfMissing || snapshots.ContainsKey(name));
			if (ok)
				snapshots[name] = (byte[])data.Clone();
			GPGManager.Later(0, ok, null);
		}

		// Not signed in fails; otherwise the snapshot, with hasDataAvailable false when nothing was saved.
		public static void loadSnapshot(string name)
		{
			bool has = snapshots.TryGetValue(name, out byte[] data);
			GPGManager.Later(1, signedIn, new GPGSnapshot { hasDataAvailable = has, snapshotData = data });
		}

		// The list UI picks a saved game, or is cancelled when there is none.
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			// No list is shown and the arguments are ignored. Any saved snapshot counts as picked,
			// whereas the real list lets the user choose.
			GPGManager.Later(2, snapshots.Count > 0, null);
		}
	}

	// Answers reach the game on a later frame, as the plugin's native callbacks do.
	public class GPGManager : MonoBehaviour
	{
		public static Action saveSnapshotSucceededEvent;
		public static Action<string> saveSnapshotFailedEvent;
		public static Action<GPGSnapshot> loadSnapshotSucceededEvent;
		public static Action<string> loadSnapshotFailedEvent;
		public static Action<GPGSnapshotMetadata> snapshotListUserSelectedSnapshotEvent;
		public static Action snapshotListCanceledEvent;

		static GPGManager instance;
		List<Action> answers = new List<Action>();

		// kind 0 save, 1 load, 2 snapshot list.
		internal static void Later(int kind, bool ok, GPGSnapshot s)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("GPGManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<GPGManager>();
			}
			instance.answers.Add(() => {
				if (kind == 0) { if (ok) saveSnapshotSucceededEvent?.Invoke(); else saveSnapshotFailedEvent?.Invoke("save failed"); }
				else if (kind == 1) { if (ok) loadSnapshotSucceededEvent?.Invoke(s); else loadSnapshotFailedEvent?.Invoke("not signed in"); }
				else { if (ok) snapshotListUserSelectedSnapshotEvent?.Invoke(new GPGSnapshotMetadata()); else snapshotListCanceledEvent?.Invoke(); }
			});
		}

		void Update()
		{
			Action[] now = answers.ToArray();
			answers.Clear();
			foreach (Action a in now)
				a();
		}
	}
}
