/*
 * Checks the UI tween components and the group controller. Each tween holds a show and a hide
 * state, moves between them with Show and Hide over simulated time, and jumps at once with SetShow
 * and SetHide. UITweenCtrl drives every tween sharing a tweenName and reports whether any of them
 * is still running.
 */
using Holoville.HOTween;
using UnityEngine;
using Xunit;

public class TweenTests : SceneTest
{
	[Fact]
	public void PositionTweenStartsHiddenShowsEasedAfterItsDelayAndSnaps()
	{
		var tween = Make<UIPositionTween>(t =>
		{
			t.showPosition = Vector3.zero;
			t.hidePosition = new Vector3(0, -5, 0);
			t.showDelayTime = 0.2f;
			t.ShowEaseType = EaseType.EaseOutExpo;
		});
		// Before Show, the tween already sits at its hide position.
		Near(new Vector3(0, -5), tween.transform.localPosition);
		tween.Show();
		Run(0.18f);
		Assert.True(tween.isTweening);
		// 0.18 s is still inside the 0.2 s delay: tweening is reported, but nothing has moved yet.
		Near(new Vector3(0, -5), tween.transform.localPosition);
		Run(0.12f);
		// 0.1 s into the EaseOutExpo ease, y has covered most of the 5 units and lands between
		// -1.5 and -1.
		Assert.InRange(tween.transform.localPosition.y, -1.5f, -1f);
		Run(0.5f);
		Assert.False(tween.isTweening);
		Near(Vector3.zero, tween.transform.localPosition);
		// SetHide and SetShow snap straight to their state with no tween.
		tween.SetHide();
		Near(new Vector3(0, -5), tween.transform.localPosition);
		tween.SetShow();
		Near(Vector3.zero, tween.transform.localPosition);
	}

	[Fact]
	public void WorldPositionTweenKeepsTheStartAsItsHiddenPlace()
	{
		var tween = Make<UIPositionTween>(t =>
		{
			t.transform.parent = new GameObject("panel") { transform = { position = new Vector3(10, 0, 0) } }.transform;
			t.transform.position = new Vector3(12, 1, 0);
			// With isLocal false, the show position is in world space despite the parent at x =
			// 10. hidePositionFromNow makes the starting world position (12, 1) the hide place.
			t.isLocal = false;
			t.hidePositionFromNow = true;
			t.showPosition = new Vector3(0, 3, 0);
		});
		tween.Show();
		Run(0.6f);
		Near(new Vector3(0, 3), tween.transform.position);
		tween.Hide();
		Assert.True(tween.isTweening);
		Run(0.6f);
		Near(new Vector3(12, 1), tween.transform.position);
	}

	[Fact]
	public void RotationAndRelativeScaleTweensAutoPlayToTheirShownState()
	{
		var turn = Make<UIRotationTween>(t => { t.showRotation = new Vector3(0, 0, 90); t.autoPlay = true; });
		var grow = Make<UIScaleTween>(t => { t.hideScaleFromNow = true; t.showScale = new Vector3(0.5f, 0.5f, 0); t.isRelated = true; t.autoPlay = true; });
		// Auto play has moved nothing before time runs.
		Assert.True(turn.transform.rotation == Quaternion.identity);
		Run(0.6f);
		Assert.True(turn.transform.rotation == Quaternion.Euler(0, 0, 90));
		// isRelated adds showScale to the starting scale: (1, 1, 1) + (0.5, 0.5, 0) gives (1.5,
		// 1.5, 1).
		Near(new Vector3(1.5f, 1.5f, 1), grow.transform.localScale);
	}

	[Fact]
	public void SpriteColorTweenFadesAndTurnsItsRendererOffAtZeroAlpha()
	{
		var fade = Make<UITKSpriteColorTween>(t =>
		{
			t.gameObject.AddComponent<tk2dSprite>();
			t.hideColor = new Color(1, 1, 1, 0);
		});
		// Starting at a hideColor with zero alpha leaves the renderer off. Show turns it on at
		// once.
		Assert.False(fade.renderer.enabled);
		fade.Show();
		Assert.True(fade.renderer.enabled);
		Run(0.6f);
		Assert.Equal(Color.white, fade.sprite.color);
		fade.Hide();
		Run(0.6f);
		Assert.Equal(0, fade.sprite.color.a);
		Assert.False(fade.renderer.enabled);
	}

	[Fact]
	public void TweenCtrlDrivesANamedGroupAndTellsWhetherItIsStillTweening()
	{
		UIScaleTween Tween(string group)
		{
			return Make<UIScaleTween>(t => { t.tweenName = group; t.showScale = Vector3.one; t.hideScale = Vector3.zero; });
		}
		UIScaleTween a1 = Tween("a"), a2 = Tween("a"), b = Tween("b");
		// SingTon returns the shared controller that finds tweens by tweenName.
		UITweenCtrl ctrl = UITweenCtrl.SingTon();
		ctrl.Show("a");
		Assert.True(ctrl.GetIsTweening("a"));
		Assert.False(ctrl.GetIsTweening("b"));
		Run(0.6f);
		Assert.False(ctrl.GetIsTweening("a"));
		// Group b was never shown, so it stays at its zero hide scale.
		Assert.Equal(new[] { Vector3.one, Vector3.one, Vector3.zero }, new[] { a1.transform.localScale, a2.transform.localScale, b.transform.localScale });
		ctrl.SetShow("b");
		Near(Vector3.one, b.transform.localScale);
		ctrl.Hide("a");
		Run(0.6f);
		Near(Vector3.zero, a2.transform.localScale);
		ctrl.SetHide("b");
		Near(Vector3.zero, b.transform.localScale);
	}

	[Fact]
	public void SetHideMidTweenEndsTheTweeningOfEveryTweenOnThatTransform()
	{
		var move = Make<UIPositionTween>(t => { t.tweenName = "a"; t.hidePosition = new Vector3(0, -1, 0); });
		var grow = move.gameObject.AddComponent<UIScaleTween>();
		grow.tweenName = "a";
		UITweenCtrl ctrl = UITweenCtrl.SingTon();
		ctrl.Show("a");
		Run(0.2f);
		// Hiding mid-show stops both tweens on the shared transform, so the group reports no
		// tweening and the position snaps to hide.
		ctrl.SetHide("a");
		Assert.False(ctrl.GetIsTweening("a"));
		Near(new Vector3(0, -1), move.transform.localPosition);
	}
}
