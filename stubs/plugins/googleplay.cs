// Stand-in for the Android plug-in's Google Play games services (sign-in and leaderboards), which
// are not here and are not rebuilt: connect signs in a local player, and the leaderboards keep,
// in memory, the best score each player submitted to each board.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public enum GPBoardTimeSpan { ALL_TIME }

public enum GPCollectionType { GLOBAL, FRIENDS }

public class GooglePlayConnectionResult
{
	public int code;
}

public class GooglePlayResult
{
	public string message;

	public GooglePlayResult(string message) { this.message = message; }
}

public class GooglePlayerTemplate
{
	public string playerId;
	public string name;
	public Texture2D icon;
	public bool hasIconImage { get { return icon != null; } }
}

public class GPScore
{
	public string playerId;
	public long score;
}

public class GPLeaderBoard
{
	internal List<GPScore> scores = new List<GPScore>();

	/// <summary>
	/// Best first. Every time span and collection see the same local scores.
	/// </summary>
	public List<GPScore> GetScoresList(GPBoardTimeSpan span, GPCollectionType collection)
	{
		List<GPScore> list = new List<GPScore>(scores);
		list.Sort((a, b) => b.score.CompareTo(a.score));
		return list;
	}
}

public class AndroidNativeSettings
{
	public static AndroidNativeSettings Instance = new AndroidNativeSettings();
	public bool EnableGamesAPI;
}

public static class SA_StatusBar
{
	public static string text { set { Debug.Log("[status] " + value); } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	/// <summary>
	/// Signs in the local player, named after the machine's user.
	/// </summary>
	public void connect()
	{
		if(state == GPConnectionState.STATE_CONNECTED) return;
		GooglePlayManager.instance.player = new GooglePlayerTemplate { playerId = "local", name = Environment.UserName };
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play: signed in as " + Environment.UserName);
		dispatch("player_connected");
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionScoreRequestReceived;
	public GooglePlayerTemplate player;
	Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();

	GPLeaderBoard board(string id)
	{
		if(!boards.ContainsKey(id)) boards[id] = new GPLeaderBoard();
		return boards[id];
	}

	/// <summary>
	/// Keeps the player's best score on the board.
	/// </summary>
	public void SubmitScoreById(string id, int score)
	{
		GPScore mine = board(id).scores.Find(s => s.playerId == player.playerId);
		if(mine == null) board(id).scores.Add(mine = new GPScore { playerId = player.playerId });
		if(score > mine.score) mine.score = score;
		Debug.Log("Google Play: score " + score + " submitted to " + id);
		dispatch("score_submited", new GooglePlayResult("Score submitted"));
	}

	public void LoadTopScores(string id, GPBoardTimeSpan span, GPCollectionType collection, int max)
	{
		board(id);
		if(ActionScoreRequestReceived != null) ActionScoreRequestReceived(new GooglePlayResult("Scores loaded"));
	}

	public GPLeaderBoard GetLeaderBoard(string id)
	{
		GPLeaderBoard b;
		return boards.TryGetValue(id, out b) ? b : null;
	}

	public GooglePlayerTemplate GetPlayerById(string id)
	{
		return player != null && player.playerId == id ? player : null;
	}

	public void showLeaderBoardsUI()
	{
		foreach(KeyValuePair<string, GPLeaderBoard> b in boards)
			foreach(GPScore s in b.Value.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL))
				Debug.Log("[leaderboard " + b.Key + "] " + GetPlayerById(s.playerId).name + " " + s.score);
	}
}
