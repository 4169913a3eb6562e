using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, with the random numbers seeded.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		UnityEngine.Random.seed = 7;
		Hook.made = 0;
	}

	/// <summary>Runs frames of 0.02 s for about the given time.</summary>
	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Host.Frame(0.02f);
	}

	/// <summary>T on a new object, set up before its Awake as the Inspector would.</summary>
	protected static T Make<T>(Action<T> setup = null, string name = "obj") where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>A 20-wide, 1-high box collider on the layer, centred at (0, y).</summary>
	protected static GameObject Box(string layer, float y)
	{
		var go = new GameObject(layer) { layer = LayerMask.NameToLayer(layer) };
		go.transform.position = new Vector3(0, y, 0);
		go.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
		return go;
	}

	protected static Transform Point(float x, float y) { return new GameObject("point") { transform = { position = new Vector3(x, y, 0) } }.transform; }

	/// <summary>The active objects of that name.</summary>
	protected static int Count(string name) { return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	protected static void Near(Vector3 expected, Vector3 actual) { Assert.True(expected == actual, "expected " + expected + ", got " + actual); }
}

/// <summary>A test's probe: counts the objects made with it, and runs a test's code while gizmos are drawn.</summary>
public class Hook : MonoBehaviour
{
	public static int made;
	public Action gizmos;
	void Awake() { made++; }
	void OnDrawGizmos() { if (gizmos != null) gizmos(); }
}
