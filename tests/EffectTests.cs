/*
 * Drives the effect scripts through Host frames and collisions. The tests cover random ball
 * breaks, blood that drops onto the ground layer, drops that splat only on Road, the splat cap,
 * bone following and its gizmo, timed self-destruction, random eye sprites, a fixed world rotation
 * and Shadow2D's removal. Randomness is checked loosely, by ranges and counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void BallShattersHalfTheTimeJustAfterItIsEnabled()
	{
		// Twenty balls, each with its own effect object, so that a break chance of one half gives
		// a count well inside 5 to 15.
		var balls = Enumerable.Range(0, 20).Select(i => Make<Ball>(b => b.breakEffect = new GameObject("effect"))).ToList();
		balls.ForEach(b => b.breakEffect.AddComponent<Animator>());
		Assert.All(balls, b => Assert.True(b.gameObject.activeSelf && b.breakEffect.activeSelf));
		Host.Frame(0.02f);
		var broken = balls.Where(b => !b.gameObject.activeSelf).ToList();
		Assert.InRange(broken.Count, 5, 15);
		// Broken balls leave their effect active and set to the ballbreak2 state. The balls that
		// did not break have their effect switched off.
		Assert.All(broken, b => Assert.Equal("ballbreak2", b.breakEffect.GetComponent<Animator>().state));
		Assert.All(broken, b => Assert.True(b.breakEffect.activeSelf));
		Assert.All(balls.Except(broken), b => Assert.False(b.breakEffect.activeSelf));
	}

	[Fact]
	public void BloodDropsItsPointsOntoTheGroundLayerOnly()
	{
		Box("Road", 0);
		Box("Default", 1.5f);
		var blood = Make<Blood>(b =>
		{
			// The mask holds only the Road layer, so the Default box at 1.5 is passed over.
			b.layer = 1 << LayerMask.NameToLayer("Road");
			b.makeBloodPoints = new[] { Point(-1, 3), Point(0, 3), Point(1, 3) };
			b.bloodPoints = new[] { Point(0, 9), Point(0, 9), Point(0, 9) };
		});
		// After 0.1 s the points still sit at their start, (0, 9).
		Run(0.1f);
		Near(new Vector3(0, 9), blood.bloodPoints[0].position);
		// By 0.14 s each point has taken the x of its maker point (-1, 0 or 1) and rests at y 0.5
		// on the Road box.
		Run(0.04f);
		for (int i = 0; i < 3; i++)
			Near(new Vector3(i - 1, 0.5f), blood.bloodPoints[i].position);
	}

	[Fact]
	public void BloodDropFliesUpRightAndSplatsOnlyOnTheRoad()
	{
		var drop = Make<BloodK>(d =>
		{
			d.gameObject.AddComponent<Rigidbody2D>();
			d.image = new GameObject("image").transform;
			d.blood = Host.Prefab("splat");
		});
		drop.transform.position = new Vector3(2, 3, 0);
		Run(0.2f);
		Vector2 v = drop.rigidbody2D.velocity;
		// After 0.2 s the drop moves up and to the right at a speed between 1 and 2. Its image's
		// right axis points along that velocity.
		Assert.True(v.x > 0 && v.y > 0 && v.magnitude >= 1 && v.magnitude <= 2, "velocity " + v);
		Near(v.normalized, drop.image.right);
		Host.Collide(drop.gameObject, Box("Default", 0));
		Host.Frame(0.02f);
		// A Default box leaves no splat.
		Assert.Equal(0, Count("splat(Clone)"));
		Host.Collide(drop.gameObject, Box("Road", 0));
		Host.Frame(0.02f);
		Transform splat = GameObject.Find("splat(Clone)").transform;
		// The Road box leaves one splat at the drop's position, scaled between 0.5 and 1, and the
		// drop itself is destroyed.
		Near(new Vector3(2, 3), splat.position);
		Assert.InRange(splat.localScale.x, 0.5f, 1f);
		Assert.True(drop == null);
	}

	[Fact]
	public void BloodMakerLeavesFourSplatsAtMostAndOnlyOnTheRoad()
	{
		var maker = Make<BloodMaker>(m => m.blood = Host.Prefab("splat"));
		Host.Collide(maker.gameObject, Box("Default", 0));
		Assert.Equal(0, Count("splat(Clone)"));
		GameObject road = Box("Road", 0);
		for (int i = 0; i < 6; i++)
			Host.Collide(maker.gameObject, road);
		// Six hits on the road still give only four splats.
		Assert.Equal(4, Count("splat(Clone)"));
	}

	[Fact]
	public void BoneFollowCopiesItsBoneAndDrawsASteadyGizmo()
	{
		var bone = new GameObject("bone").transform;
		var follow = Make<BoneFollow>(f => f.bone = bone);
		bone.position = new Vector3(1, 2, 0);
		bone.rotation = Quaternion.Euler(0, 0, 90);
		Host.Frame(0.02f);
		// After one frame the follower holds the bone's position and its 90° rotation.
		Near(bone.position, follow.transform.position);
		Assert.True(bone.rotation == follow.transform.rotation);

		var camera = new GameObject("camera").AddComponent<Camera>();
		camera.orthographic = true;
		float size = 0;
		// The Hook callback records GetNodeGizmosSise while the gizmos are drawn.
		follow.gameObject.AddComponent<Hook>().gizmos = () => size = follow.GetNodeGizmosSise();
		Host.DrawGizmos(camera);
		// With the orthographic camera there is one line, 0.1 long, from the bone's position
		// upward, and the size is 0.09375.
		Assert.Equal((new Vector3(1, 2), new Vector3(1, 2.1f)), Host.GizmoLines.Single());
		Assert.Equal(0.09375f, size, 5);
		Host.DrawGizmos(camera, follow.gameObject);
		// Passing the follower's object as well adds a second line.
		Assert.Equal(2, Host.GizmoLines.Count);

		camera.orthographic = false;
		camera.transform.position = new Vector3(0, 0, -10);
		Host.DrawGizmos(camera);
		// Ten units from the camera's plane; the sign is Plane.Raycast's, for a ray that points away.
		Assert.Equal(0.075f, System.Math.Abs(size), 5);
	}

	[Fact]
	public void DestroyRemovesItsObjectAfterItsLifetime()
	{
		GameObject prefab = Host.Prefab("flash", typeof(Destroy));
		prefab.GetComponent<Destroy>().lifetime = 1;
		var flash = (GameObject)Object.Instantiate(prefab);
		// Lifetime is 1 s: the flash is still there at 0.9 s and gone by 1.1 s.
		Run(0.9f);
		Assert.True(flash != null);
		Run(0.2f);
		Assert.True(flash == null);
	}

	[Fact]
	public void EyeChangePicksOneOfItsSpritesAtRandom()
	{
		var sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		var eyes = Enumerable.Range(0, 12).Select(i => Make<EyeChange>(e => { e.gameObject.AddComponent<SpriteRenderer>(); e.list = sprites; })).ToList();
		Host.Frame(0.02f);
		var picked = eyes.Select(e => e.GetComponent<SpriteRenderer>().sprite).ToList();
		Assert.All(picked, s => Assert.Contains(s, sprites));
		// All twelve eyes pick the same sprite with chance 3 × (1/3)^12 = 1/177147, so more than
		// one distinct pick is almost sure.
		Assert.True(picked.Distinct().Count() > 1);
	}

	[Fact]
	public void GunBloodHoldsItsWorldRotationAtZero()
	{
		var gun = new GameObject("gun").transform;
		var blood = Make<GunBlood>();
		blood.transform.parent = gun;
		// The parent turns by 45° after the child is attached. After one frame the child's world
		// rotation is back to identity.
		gun.rotation = Quaternion.Euler(0, 0, 45);
		Host.Frame(0.02f);
		Assert.True(blood.transform.rotation == Quaternion.identity);
	}

	[Fact]
	public void Shadow2DRemovesItsObjectOnAwakeShadowAndAll()
	{
		var body = new GameObject("body").transform;
		var shadow2D = Make<Shadow2D>(s =>
		{
			s.transform.parent = body;
			s.shadow = new GameObject("shadow").transform;
			s.shadow.parent = s.transform;
		});
		Run(0.06f);
		// Within 0.06 s the object is destroyed, and its shadow child goes with it.
		Assert.True(shadow2D == null);
		Assert.Equal(0, Count("shadow"));
	}
}
