/*
 * Checks startup: the data file parsed by the database manager, and the path from splash through
 * title and comic into the first fight.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void DatabaseReadsTheShippedDataFile()
	{
		Database_Mgr db = null;
		// Replaces the scene setup so the Data scene holds only a database manager fed the shipped
		// GameData.json. A single step is enough for it to parse.
		Engine.SceneBuilder = scene =>
		{
			db = new GameObject("Database_Mgr").AddComponent<Database_Mgr>();
			db.database = new TextAsset(File.ReadAllText("GameData.json"));
		};
		Engine.Start("Data");
		Engine.Step();
		Assert.Equal(11, db.WeaponInfo.Count);
		Assert.Equal(34, db.MonsterInfo.Count);
		Assert.Equal("나무 막대기", db.WeaponInfo[0].Name);
		Assert.Equal(0, db.WeaponInfo[0].level);
		Assert.Equal(10, db.WeaponInfo[1].level);
		Assert.Equal(2, db.WeaponInfo[3].MonsterNum);
		Assert.Equal(4, db.MonsterInfo[0].stage);
		Assert.Equal(3, db.MonsterInfo[33].stage);
		// -1 marks a monster with no first costume drop.
		Assert.Equal(-1, db.MonsterInfo[9].dropcostume1);
		Assert.Equal(24, db.MonsterInfo[10].dropcostume2);
		Assert.Equal(5, db.MonsterInfo[10].dropcostumekind2);
		Play.NoErrors();
	}

	[Fact]
	public void NewGameGoesThroughTheTitleIntoTheFight()
	{
		Play p = new Play();
		Assert.Equal("Splash", Engine.LoadedScene);
		p.Do("wait 0.2");
		Assert.Equal("Title", Engine.LoadedScene);
		p.Do("wait 7.3");
		for (int i = 0; i < 12; i++) p.Do("call StartManager RightBtn");
		Assert.Equal("InGame", Engine.LoadedScene);
		p.Do("wait 0.02");
		Assert.Equal(1, Play.ST.stage);
		Assert.True(Play.GM.Player.transform.localPosition.x < -600);
		MonsterState first = Play.GM.Monster.GetComponent<MonsterState>();
		// The first monster has 1 HP, so the first hit after the walk-in kills it and pays at
		// least 3 coins.
		Assert.Equal(1, first.Hp);
		p.Do("wait 1.2");
		Assert.True(Play.GM.Player.transform.localPosition.x >= -362);
		Assert.Equal(0, first.Hp);
		Assert.True(Play.ST.Coin >= 3);
		Assert.Contains("MoneyState/Gold: " + Play.ST.Coin, p.Show());
		p.Do("wait 30");
		Assert.True(Play.ST.stage > 1);
		Play.NoErrors();
	}
}
