/*
 * Checks that Levels_Handling sets the four rival bikes' top speeds and the distance to beat from
 * GameController.SelectedLevel. BuildLevel puts the selected level, four Enemy_Bike_AI objects and
 * a Find_Distance into one scene, then runs one frame. It seeds the scene with a speed of 10 and a
 * distance of 100, so an untouched value can be told apart from one that was set.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelsHandlingTests : EngineTest
{
	static Levels_Handling BuildLevel(int selectedLevel)
	{
		Levels_Handling level = null;
		Engine.Build(() =>
		{
			Add<GameController>().SelectedLevel = selectedLevel;
			level = Add<Levels_Handling>();
			level.Enim_Bike = Add<Enemy_Bike_AI>().gameObject;
			level.Enim_Bike2 = Add<Enemy_Bike_AI>().gameObject;
			level.Enim_Bike3 = Add<Enemy_Bike_AI>().gameObject;
			level.Enim_Bike4 = Add<Enemy_Bike_AI>().gameObject;
			level.Distance_Handling = Add<Find_Distance>().gameObject;
			level.Max_Speed_Level3 = 60;
			level.Max_Speed_Level10 = 90;
			level.Max_Dis_To_Beat_lvl3 = 1500;
			level.Max_Dis_To_Beat_lvl15 = 4000;
			level.Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed = 10;
			level.Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim = 100;
		});
		Engine.Frame();
		return level;
	}

	static float Speed(GameObject bike) => bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed;
	static float Distance(Levels_Handling level) => level.Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim;

	[Fact]
	public void SelectedLevelSetsTheRivalsAndTheDistance()
	{
		Levels_Handling level = BuildLevel(3);
		// Level 3 gives the first bike Max_Speed_Level3, which is 60, and each later bike one
		// less: 59, 58, 57.
		Assert.Equal(new float[] { 60, 59, 58, 57 }, new[] { Speed(level.Enim_Bike), Speed(level.Enim_Bike2), Speed(level.Enim_Bike3), Speed(level.Enim_Bike4) });
		Assert.Equal(1500, Distance(level));
	}

	[Fact]
	public void LevelsAboveTenTakeLevelTensSpeedAndTheirOwnDistance()
	{
		Levels_Handling level = BuildLevel(15);
		// Level 15 uses Max_Speed_Level10, which is 90, and the fourth bike is three lower at 87.
		Assert.Equal(90, Speed(level.Enim_Bike));
		Assert.Equal(87, Speed(level.Enim_Bike4));
		Assert.Equal(4000, Distance(level));
	}

	[Fact]
	public void ALevelOutsideOneToTwentyLeavesTheSceneValues()
	{
		// Level 0 leaves the 10 and 100 that BuildLevel put in.
		Levels_Handling level = BuildLevel(0);
		Assert.Equal(10, Speed(level.Enim_Bike));
		Assert.Equal(100, Distance(level));
	}
}
