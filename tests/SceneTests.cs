/*
 * Covers scene-level scripts: the fading scene changer, the tip bar, the ortho camera setter, the
 * demo GUI and the house ad. Each test builds only what the script needs, drives frames through
 * Host, and reads back drawn textures, buttons, logs, PlayerPrefs and scene state.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest
{
	[Fact]
	public void ChangeSceneFadesOutLoadsFadesInAndRemovesItself()
	{
		Application.LoadLevel("Menu");
		var menuThing = new GameObject("menu thing");
		ChangeScene.StartChange("Game", 5);
		// A second StartChange while one is running is expected to leave a single changer rather
		// than start another.
		ChangeScene.StartChange("Shop", 5);
		Assert.Equal(1, Count("changer"));
		Run(0.1f);
		var fade = Host.Textures.Single();
		Assert.InRange(fade.color.a, 0.2f, 0.8f);
		// The image comes from src/Resources through the changer prefab.
		Assert.Equal(("fade", 4, 4), (fade.image.name, fade.image.width, fade.image.height));
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), fade.rect);
		Run(0.2f);
		// By 0.3 s the first call's target, Game, is loaded instead of Shop, and the previous
		// scene name is kept. The menu object dies with the old scene while the changer survives
		// the load.
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("Menu", ChangeScene.lastSceneName);
		Assert.True(menuThing == null);
		Assert.Equal(1, Count("changer"));
		Run(0.3f);
		// The changer removes itself once the fade-in ends, before 0.6 s.
		Assert.Equal(0, Count("changer"));
	}

	[Fact]
	public void TipBarShowsOneTipASessionCyclingThroughSix()
	{
		// A stored index of 5 shows the last tip and wraps the stored value to (5 + 1) % 6 = 0.
		// The second pass then shows tip 0 and stores 1.
		PlayerPrefs.SetInt("TipBar", 5);
		foreach (int shown in new[] { 5, 0 })
		{
			var tips = Enumerable.Range(0, 6).Select(i => new GameObject("tip" + i)).ToArray();
			Array.ForEach(tips, t => t.SetActive(false));
			Make<TipBar>(t => t.list = tips);
			Host.Frame(0.02f);
			Assert.Equal(Enumerable.Range(0, 6).Select(i => i == shown), tips.Select(t => t.activeSelf));
			Assert.Equal((shown + 1) % 6, PlayerPrefs.GetInt("TipBar"));
		}
	}

	[Fact]
	public void TipBarShowBookOpensTheWalkthrough()
	{
		Make<TipBar>(t => t.list = new[] { new GameObject("tip") }).gameObject.SendMessage("ShowBook");
		Near(new Vector3(-100, 0, -6), GameObject.Find("WalkThrough(Clone)").transform.position);
	}

	[Fact]
	public void OrthoCameraSetterFitsTheCameraToTheTargetSize()
	{
		var setter = Make<OrthoCameraSetter>(s => s.gameObject.AddComponent<Camera>());
		Host.Frame(0.02f);
		var camera = setter.GetComponent<Camera>();
		Assert.True(camera.orthographic);
		Assert.Equal((384f, 10000f), (camera.orthographicSize, camera.far));
		Near(new Vector3(512, 384, -1500), setter.transform.position);
	}

	[Fact]
	public void DemoGuiSplitsItsButtonsAndSpawnsTheClickedExplosion()
	{
		string[] names = { "a", "b", "c", "d", "e" };
		Make<demoGUI>(d => d.explosions = names.Select(n => Host.Prefab(n)).ToArray());
		Host.Frame(0.02f);
		Assert.Equal(names, Host.Buttons.Select(b => b.text));
		// The first two buttons form a column at x = 10 and the other three a column at x = 680.
		// The click at (690, 45) is expected to land on d.
		Assert.Equal(new[] { 10f, 10f, 680f, 680f, 680f }, Host.Buttons.Select(b => b.rect.x));
		Host.Click(new Vector2(690, 45));
		Host.Frame(0.02f);
		Near(new Vector3(0, 2), GameObject.Find("d(Clone)").transform.position);
		// Only the clicked explosion is instantiated.
		Assert.Equal(0, names.Where(n => n != "d").Sum(n => Count(n + "(Clone)")));
	}

	[Fact]
	public void HouseAdShowsTheServicesBannerAndOpensItsLink()
	{
		using var service = new AdService("http://shop.example/game");
		// Pointing http_proxy at the AdService port and clearing no_proxy sends the ad's HTTP
		// requests to that local service.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + service.port);
		Environment.SetEnvironmentVariable("no_proxy", null);
		var button = new GameObject("button").AddComponent<tk2dButton>();
		var ad = Make<houseadnew>(h =>
		{
			h.button = button;
			h.texturePackerTexture = new Texture2D(64, 64);
			h.texturePackerExportFile = new TextAsset("ad.png");
		});
		// Returns null until the ad has a renderer, so polling can begin before the banner has
		// loaded.
		Func<Texture> banner = () => ad.GetComponent<Renderer>() == null ? null : ad.GetComponent<Renderer>().material.mainTexture;
		Until(() => banner() != null);
		Assert.Equal((300, 250), (banner().width, banner().height));
		button.gameObject.SendMessage("OnMouseUpAsButton");
		Until(() => Host.Logs.Contains("OpenURL http://shop.example/game"));
	}

	static void Until(Func<bool> done)
	{
		// Polls up to 500 frames with 10 ms real sleeps, so work not driven by frames gets
		// wall-clock time. The final assert fails if the condition never held.
		for (int i = 0; i < 500 && !done(); i++)
		{
			Host.Frame(0.02f);
			Thread.Sleep(10);
		}
		Assert.True(done());
	}
}
