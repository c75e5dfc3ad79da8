// Test helper: plays the game through the start program, as a player types its commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
	public readonly StringWriter Out = new StringWriter();
	public readonly string Prefs, Cloud;
	readonly StartProgram program;

	/// <summary>The play started last.</summary>
	public static Play Last;

	public Play(string prefs = null, string cloud = null)
	{
		Last = this;
		UnityEngine.Random.InitState(7);
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		Cloud = cloud ?? Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N") + ".json");
		program = new StartProgram(Out, Prefs, Cloud);
	}

	/// <summary>A new game, through the title and the twelve comic pages into InGame.</summary>
	public static Play NewGame(string cloud = null)
	{
		Play p = new Play(null, cloud).Do("wait 7.5");
		for (int i = 0; i < 12; i++) p.Do("call StartManager RightBtn");
		return p.Do("wait 0.1");
	}

	/// <summary>Continues the saved game in prefs: the title goes straight into InGame.</summary>
	public static Play Continue(string prefs) { return new Play(prefs).Do("wait 7.2"); }

	/// <summary>A saved profile set up by the test, continued from the title on a full wave.</summary>
	public static Play Profile(Action<Player_State> setup)
	{
		Play p = NewGame();
		ST.MonsterNum = -1;
		setup(ST);
		GM.Save();
		return Continue(p.Prefs);
	}

	/// <summary>Plays until the condition holds, at most the given game seconds.</summary>
	public Play Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Engine.Step();
		Assert.True(condition(), "condition not met in " + seconds + " s");
		return this;
	}

	public static GameManager GM { get { return SingleToneBase<GameManager>.Instance; } }
	public static Player_State ST { get { return GM.player_ST; } }
	public static Player Hero { get { return GM.Player.GetComponent<Player>(); } }

	public Play Do(params string[] lines)
	{
		foreach (string line in lines) program.Execute(line);
		return this;
	}

	public string Show()
	{
		Out.GetStringBuilder().Clear();
		program.Execute("show");
		return Out.ToString();
	}

	/// <summary>The first object of that name, or a path from it: "ShopPage/Damage".</summary>
	public static GameObject Find(string name)
	{
		string[] path = name.Split('/');
		foreach (GameObject go in Engine.SceneObjects)
		{
			if (go.name != path[0]) continue;
			Transform t = go.transform;
			for (int i = 1; i < path.Length && t != null; i++) t = t.FindChild(path[i]);
			if (t != null) return t.gameObject;
		}
		return null;
	}

	public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	/// <summary>No script callback threw.</summary>
	public static void NoErrors() { Assert.Equal("", string.Join("\n", Engine.Errors)); }
}
