/*
 * Checks the road, background, scrolling-layer, track and wheel scripts in a simulated scene.
 * Roads are prefabs with a two-vertex path, so the end x of the path is the road's length. Tests
 * place objects by hand, run frames, and compare positions, texture offsets and joint settings
 * with expected numbers.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class RoadTests : SceneTest
{
	/// <summary>
	/// The path runs from the origin to (length, 0), so the end vertex's x is the distance to where
	/// the next road starts.
	/// </summary>
	static GameObject Road(string name, float length)
	{
		GameObject road = Host.Prefab(name, typeof(Ferr2D_Path), typeof(Ferr2DT_PathTerrain));
		road.GetComponent<Ferr2D_Path>().pathVerts.AddRange(new[] { Vector2.zero, new Vector2(length, 0) });
		return road;
	}

	[Fact]
	public void SceneDataLaysRoadsEndToEndAndTilesTheBackgrounds()
	{
		new GameObject("RoadPool").AddComponent<SpawnPool>();
		var data = Make<SceneData>(d =>
		{
			d.normalRoads = new[] { Road("flat", 5) };
			d.specialRoads = new[] { Road("jump", 7) };
			d.roadSkin = new Ferr2DT_TerrainMaterial();
			d.bgSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		});
		var bg = Make<BgCtrl>();
		var first = (GameObject)Object.Instantiate(data.normalRoads[0], new Vector3(1, 2, 0), Quaternion.identity);
		bg.road.Add(first);
		data.CreatFlatRoad(bg, 8);
		data.CreatNormalRoad(bg);
		data.CreatSpecialRoad(bg);
		// Each road starts where the previous one ends, and y stays 2. The seed starts at 1 and is
		// 5 long, giving 6. The created flat road is 8 long, giving 14. The normal road is the
		// 5-long flat prefab, giving 19. The special jump road starts at 19.
		float[] starts = { 1, 6, 14, 19 };
		for (int i = 0; i < 4; i++)
			Near(new Vector3(starts[i], 2), bg.road[i].transform.position);
		// The seed and the last two roads keep their prefab lengths, while CreatFlatRoad stretches
		// its road to the requested 8.
		Assert.Equal(new[] { 5f, 8f, 5f, 7f }, bg.road.Select(r => r.GetComponent<Ferr2D_Path>().pathVerts[1].x));
		Assert.Equal("jump(Clone)", bg.road[3].name);
		// The seed was placed by hand, so only the created roads must carry roadSkin.
		Assert.All(bg.road.Skip(1), r => Assert.Same(data.roadSkin, r.GetComponent<Ferr2DT_PathTerrain>().TerrainMaterial));

		var layers = new[] { bg.bg1s, bg.bg2s, bg.bg3s };
		for (int i = 0; i < 3; i++)
			layers[i].Add(new GameObject("bg" + i) { transform = { position = new Vector3(-5, i, 0) } }.AddComponent<SpriteRenderer>());
		data.CreatBgs(bg);
		for (int i = 0; i < 3; i++)
		{
			SpriteRenderer tile = layers[i][1];
			Assert.Equal(("bg" + i, data.bgSprites[i]), (tile.name, tile.sprite));
			// The new tile in each layer keeps the seed's name and y, takes bgSprites[i], and sits
			// at x = 15, which is 20 past its seed.
			Near(new Vector3(15, i), tile.transform.position);
		}
	}

	[Fact]
	public void TopViewScrollsAgainstTheCameraHoldsAfterAPauseClampsAndIsRemoved()
	{
		var camera = Make<GameCamera>();
		Make<InGame>(g => g.gameCamera = camera);
		var view = Make<TopView>();
		view.transform.parent = new GameObject("layers").transform;
		view.transform.localPosition = new Vector3(0, -3, 0);
		Host.Frame(0.02f);
		camera.transform.position += new Vector3(1, 0, 0);
		Host.Frame(0.02f);
		// A 1-unit camera move to the right shifts the view 1.1 units the other way in local x.
		Near(new Vector3(-1.1f, -3), view.transform.localPosition);

		Time.timeScale = 0;
		Host.Frame(0.02f);
		Time.timeScale = 1;
		camera.transform.position += new Vector3(1, 0, 0);
		Host.Frame(0.02f);
		// After a frame at timeScale 0, the next camera move is expected to leave the view where
		// it was.
		Near(new Vector3(-1.1f, -3), view.transform.localPosition);

		camera.transform.position += new Vector3(0, -1, 0);
		Host.Frame(0.02f);
		// Dropping the camera by 1 raises the view by 0.6 in y, with x untouched.
		Near(new Vector3(-1.1f, -2.4f), view.transform.localPosition);

		camera.transform.position += new Vector3(100, 0, 0);
		Host.Frame(0.02f);
		// Unity's overloaded == reports a destroyed object as null, so this asserts that the far
		// camera move removed the view.
		Assert.True(view == null);
	}

	[Fact]
	public void TrackScrollsWithTheWheelAndMovesTheSplinePoints()
	{
		var wheel = new GameObject("wheel").AddComponent<Rigidbody2D>();
		wheel.angularVelocity = 30;
		var spline = new GameObject("spline") { transform = { position = new Vector3(1, 0, 0) } }.AddComponent<RageSpline>();
		spline.points.AddRange(new[] { Vector3.zero, Vector3.zero });
		var track = Make<Track>(t =>
		{
			t.gameObject.AddComponent<MeshRenderer>();
			t.line = spline;
			t.wheelRigibody = wheel;
			t.points = new[] { Point(2, 3), Point(4, 5) };
		});
		Host.Frame(0.02f);
		// At angular velocity 30, one 0.02 s frame moves the main texture offset to 0.06.
		Assert.Equal(0.06f, track.renderer.material.GetTextureOffset("_MainTex").x, 5);
		// The spline points land on the given points' world positions even though the spline
		// itself sits at x = 1.
		Near(new Vector3(2, 3), spline.GetPositionWorldSpace(0));
		Near(new Vector3(4, 5), spline.GetPositionWorldSpace(1));
		Run(0.32f);
		// After 0.32 s more, the offset reads exactly 0.
		Assert.Equal(0, track.renderer.material.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void WheelTakesItsJointsMotorAndSetsTorqueSpeedAndFriction()
	{
		var wheel = Make<Wheel>(w => w.gameObject.AddComponent<CircleCollider2D>());
		var joint = new GameObject("car").AddComponent<WheelJoint2D>();
		wheel.GetDataWithWheelJoint(joint);
		// Without useMotor, the wheel does not treat the joint as a motor.
		Assert.False(wheel.isMoto);
		joint.useMotor = true;
		wheel.GetDataWithWheelJoint(joint);
		Assert.True(wheel.isMoto);
		wheel.SetMoto(300, -20);
		Assert.Equal((300f, -20f), (joint.motor.maxMotorTorque, joint.motor.motorSpeed));
		wheel.SetFriction(0.8f);
		var tyre = wheel.GetComponent<CircleCollider2D>();
		// SetFriction gives the collider a material with that friction and zero bounciness, and
		// leaves the collider enabled.
		Assert.Equal((0.8f, 0f, true), (tyre.sharedMaterial.friction, tyre.sharedMaterial.bounciness, tyre.enabled));
		wheel.SetMotoBySpeed(10);
		// needMotoSpeed is expected to be the requested speed divided by 0.0086875.
		Assert.Equal(10 / 0.0086875f, wheel.needMotoSpeed, 2);
	}
}
