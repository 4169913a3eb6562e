// The start: does the engine's part for a small scene built from the game's scripts (a daily
// bonus, a UI tween group, a blood drop on a road and a scene change), runs a few seconds of
// frames and prints what happened.
using System;
using UnityEngine;

Application.LoadLevel("Garage");

// The daily bonus, on the third day of a streak.
PlayerPrefs.SetInt("NowDay", DateTime.Now.DayOfYear - 1);
PlayerPrefs.SetInt("DailyBouns", 1);
var bonusObject = new GameObject("DailyBouns");
bonusObject.SetActive(false);
var bonus = bonusObject.AddComponent<DailyBouns>();
bonus.closeButton = new GameObject("close");
bonus.moneys = new[] { 100, 200, 300, 400, 1000 };
bonus.days = Renderers("day");
bonus.yess = Renderers("yes");
bonus.addmoneys = Renderers("coins");
bonus.finalBox = Renderers("box")[0];
bonus.today = new Sprite { name = "today" };
bonusObject.SetActive(true);

// A UI tween group, shown by UITweenCtrl.
var panelObject = new GameObject("panel");
panelObject.SetActive(false);
var panel = panelObject.AddComponent<UIPositionTween>();
panel.tweenName = "menu";
panel.showPosition = new Vector3(0, 0, 0);
panel.hidePosition = new Vector3(0, -10, 0);
panel.ShowEaseType = Holoville.HOTween.EaseType.EaseOutExpo;
panelObject.SetActive(true);
UITweenCtrl.SingTon().Show("menu");

// A blood drop over a road.
var road = new GameObject("road") { layer = LayerMask.NameToLayer("Road") };
road.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
var drop = new GameObject("drop");
drop.SetActive(false);
drop.transform.position = new Vector3(0, 2, 0);
drop.AddComponent<Rigidbody2D>();
var blood = drop.AddComponent<BloodK>();
blood.image = new GameObject("image").transform;
blood.blood = Host.Prefab("splat", typeof(SpriteRenderer));
drop.SetActive(true);

for (int frame = 1; frame <= 100; frame++)
{
	Host.Frame(0.02f);
	if (frame == 10)
	{
		Console.WriteLine("blood drop flies at " + drop.GetComponent<Rigidbody2D>().velocity + ", its image facing " + blood.image.right);
		Host.Collide(drop, road, drop.transform.position);
	}
	if (frame == 11)
		Console.WriteLine("blood drop on the road: drop gone " + (drop == null) + ", splat left " + (GameObject.Find("splat(Clone)") != null));
	if (frame == 20)
		Console.WriteLine("menu tween group: still tweening " + UITweenCtrl.SingTon().GetIsTweening("menu") + ", panel at " + panel.transform.localPosition);
	if (frame == 60)
	{
		Console.WriteLine("menu tween group: still tweening " + UITweenCtrl.SingTon().GetIsTweening("menu") + ", panel at " + panel.transform.localPosition);
		Console.WriteLine("daily bonus: day " + (bonus.t + 1) + " of the streak paid " + PlayerPrefs.GetInt("Coin") + " coins");
		ChangeScene.StartChange("Game", 5);
	}
	if (frame == 64)
		Console.WriteLine("scene change fading out: alpha " + GameObject.Find("changer").GetComponent<ChangeScene>().nowalpha.ToString("F2") + ", drawing " + Host.Textures[0].image.name + " full-screen");
}
Console.WriteLine("scene change: now in " + Application.loadedLevelName + ", came from " + ChangeScene.lastSceneName + ", fade removed " + (GameObject.Find("changer") == null));

static SpriteRenderer[] Renderers(string name)
{
	var list = new SpriteRenderer[5];
	for (int i = 0; i < list.Length; i++)
		list[i] = new GameObject(name + i).AddComponent<SpriteRenderer>();
	return list;
}
