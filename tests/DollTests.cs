/*
 * Checks ChangeLayer parts under a ZombieDoll. The first bullet moves the part it hits, and that
 * part's children, to the OnlyWithRoad layer, spawns blood, and makes the doll's other parts
 * unshootable. It also checks the delayed layer change.
 */
using UnityEngine;
using Xunit;

public class DollTests : SceneTest
{
	/// <summary>
	/// Builds a part with the given blood prefab and puts it under the doll, so the parts are
	/// siblings.
	/// </summary>
	static ChangeLayer Part(ZombieDoll doll, GameObject shotBlood)
	{
		var part = Make<ChangeLayer>(c => c.shotBlood = shotBlood, "part");
		part.transform.parent = doll.transform;
		return part;
	}

	[Fact]
	public void FirstBulletMovesItsPartAndMakesTheDollUnshootable()
	{
		var doll = new GameObject("doll").AddComponent<ZombieDoll>();
		GameObject shotBlood = Host.Prefab("shot");
		ChangeLayer arm = Part(doll, shotBlood), leg = Part(doll, shotBlood);
		var hand = new GameObject("hand");
		hand.transform.parent = arm.transform;
		var bullet = new GameObject("bullet") { tag = "Bullet" };
		int onlyWithRoad = LayerMask.NameToLayer("OnlyWithRoad");

		// The contact point is (1, 1), and the blood clone is expected 0.2 further along x, at
		// (1.2, 1).
		Host.Collide(arm.gameObject, bullet, new Vector2(1, 1));
		Assert.Equal(new[] { onlyWithRoad, onlyWithRoad, 0 }, new[] { arm.gameObject.layer, hand.layer, leg.gameObject.layer });
		Assert.False(leg.canshot);
		Near(new Vector3(1.2f, 1), GameObject.Find("shot(Clone)").transform.position);

		// Unshootable now: the leg stays, but the hit still bleeds.
		Host.Collide(leg.gameObject, bullet, new Vector2(3, 1));
		Assert.Equal(0, leg.gameObject.layer);
		Assert.Equal(2, Count("shot(Clone)"));

		// The rock carries no Bullet tag, so the count stays at 2.
		Host.Collide(leg.gameObject, new GameObject("rock"), Vector2.zero);
		Assert.Equal(2, Count("shot(Clone)"));
	}

	[Fact]
	public void StartChangeLayerMovesThePartAfterTheDelay()
	{
		var part = Make<ChangeLayer>();
		part.StartChangeLayer(0.5f);
		// At 0.4 s the 0.5 s delay has not passed yet. At 0.6 s it has.
		Run(0.4f);
		Assert.Equal(0, part.gameObject.layer);
		Run(0.2f);
		Assert.Equal(LayerMask.NameToLayer("OnlyWithRoad"), part.gameObject.layer);
	}
}
