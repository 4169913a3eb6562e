/*
 * Fills the data manager's dictionary with raw records, the way the game data holds them. The
 * tests check that the typed readers build car, level-up and mission records from it, following
 * the lists of keys into other records. They also check that the readers answer false for values
 * that are not records, and that JsonHelper pretty-prints compact JSON.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using GameDataEditor.MiniJSON;
using Xunit;

public class DataTests : SceneTest
{
	/// <summary>
	/// A Dictionary is a reference type, so the records written here land in GDEDataManager's own
	/// dictionary, where the readers look them up.
	/// </summary>
	readonly Dictionary<string, object> data = GDEDataManager.DataDictionary;

	public DataTests()
	{
		// As the game data holds them: numbers of any type, lists of record keys.
		data["carbody1"] = new Dictionary<string, object> { ["money"] = 500L, ["carSpeed"] = 1.5, ["wheel"] = new List<object> { "carbody1_wheel1", "nothing" } };
		data["carbody1_wheel1"] = new Dictionary<string, object> { ["level"] = 2, ["wheelFriction"] = 0.9, ["sceneName"] = "desert" };
		data["mission1"] = new Dictionary<string, object> { ["money"] = 50, ["value"] = 3, ["missionName"] = "Drive 3 km" };
	}

	[Fact]
	public void CarAndMissionRecordsResolveTheirLevelUpKeysThroughTheDataManager()
	{
		Assert.True(data.TryGetGDECarData("carbody1", out GDECarData car));
		// A long 500 and a double 1.5 come back as the int and float fields.
		Assert.Equal((500, 1.5f), (car.money, car.carSpeed));
		// The car's wheel list names two keys, but only "carbody1_wheel1" is a record, so the car
		// ends up with a single wheel.
		GDELevelUpData wheel = Assert.Single(car.wheel);
		Assert.Equal((2, 0.9f, "desert"), (wheel.level, wheel.wheelFriction, wheel.sceneName));
		Assert.True(data.TryGetGDEMissionData("mission1", out GDEMissionData mission));
		Assert.Equal((50, 3f, "Drive 3 km"), (mission.money, mission.value, mission.missionName));
	}

	[Fact]
	public void DataReadersAnswerFalseForWhatIsNoRecord()
	{
		data["note"] = "no record";
		Assert.False(data.TryGetGDECarData("note", out _));
		Assert.False(data.TryGetGDEMissionDataList("absent", out List<GDEMissionData> missions));
		// A missing key still leaves an empty list in the out argument rather than null.
		Assert.Empty(missions);
		data["grid"] = new List<object> { new List<object> { "carbody1_wheel1", "nothing" } };
		Assert.True(data.TryGetGDELevelUpDataTwoDList("grid", out List<List<GDELevelUpData>> grid));
		// In a two-dimensional list the key "nothing" is not skipped: it yields an entry with
		// level 0 beside the resolved level 2.
		Assert.Equal(new[] { 2, 0 }, grid[0].ConvertAll(l => l.level));
	}

	[Fact]
	public void JsonHelperPrettyPrintsCompactJson()
	{
		string n = Environment.NewLine;
		// The output indents by four spaces. The comma, braces and escaped quote inside the string
		// value stay on one line.
		Assert.Equal("{" + n + "    \"a\": 1," + n + "    \"b\": [" + n + "        \"x,{y}\\\":\"" + n + "    ]" + n + "}",
			JsonHelper.FormatJson("{\"a\":1,\"b\":[\"x,{y}\\\":\"]}"));
	}
}
