// Stand-in for the HOTween tweening plug-in (Holoville.HOTween), written from the calls that the
// game's scripts make. It tweens a field or property by name (Vector3, Color, float, and a
// Quaternion given as Euler angles) with the eases that the scripts name, delays, loops and an
// OnComplete callback. Left out: sequences, paths, and every other ease and option.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutExpo, EaseInOutSine, EaseOutElastic }
	public enum UpdateType { Update, TimeScaleIndependentUpdate }
	public enum LoopType { YoyoInverse }

	public class TweenParms
	{
		internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
		internal EaseType ease;
		internal float delay;
		internal UpdateType updateType;
		internal int loops = 1;
		internal Action onComplete;

		public TweenParms Prop(string propName, object endValue, bool isRelative = false) { props.Add((propName, endValue, isRelative)); return this; }
		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms Delay(float delay) { this.delay = delay; return this; }
		public TweenParms UpdateType(UpdateType updateType) { this.updateType = updateType; return this; }
		/// <summary>YoyoInverse: every second loop goes back.</summary>
		public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; return this; }
		public TweenParms OnComplete(Action function) { onComplete = function; return this; }
	}

	public static class HOTween
	{
		static Runner runner;

		/// <summary>Tweens target's named members from their values when the tween starts to the given ones.</summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				var go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			runner.tweens.Add(new Tween { target = target, duration = duration, parms = parms });
		}

		/// <summary>Stops target's tweens without completing them.</summary>
		public static void Kill(object target)
		{
			if (runner != null)
				runner.tweens.RemoveAll(t => t.target == target);
		}

		sealed class Tween
		{
			public object target;
			public float duration, elapsed;
			public TweenParms parms;
			public List<(MemberInfo member, object from, object to)> values;
		}

		/// <summary>Advances the tweens every frame; kept across scene loads.</summary>
		sealed class Runner : MonoBehaviour
		{
			public readonly List<Tween> tweens = new List<Tween>();
			float lastRealTime;

			void Awake() { lastRealTime = Time.realtimeSinceStartup; }

			void Update()
			{
				float real = Time.realtimeSinceStartup - lastRealTime;
				lastRealTime = Time.realtimeSinceStartup;
				foreach (Tween t in tweens.ToArray())
				{
					if (t.target is UnityEngine.Object o && o == null)
					{
						tweens.Remove(t);
						continue;
					}
					t.elapsed += t.parms.updateType == UpdateType.Update ? Time.deltaTime : real;
					float time = t.elapsed - t.parms.delay;
					if (time < 0)
						continue;
					if (t.values == null)
						t.values = Begin(t);
					bool done = time >= t.duration * t.parms.loops;
					int loop = done ? t.parms.loops - 1 : (int)(time / t.duration);
					float part = done || t.duration <= 0 ? 1 : time / t.duration - loop;
					float p = loop % 2 == 1 ? 1 - Ease(t.parms.ease, part) : Ease(t.parms.ease, part);
					foreach (var v in t.values)
						Set(t.target, v.member, v.from, v.to, p);
					if (done)
					{
						tweens.Remove(t);
						t.parms.onComplete?.Invoke();
					}
				}
			}
		}

		static List<(MemberInfo, object, object)> Begin(Tween t)
		{
			var values = new List<(MemberInfo, object, object)>();
			foreach (var prop in t.parms.props)
			{
				MemberInfo member = (MemberInfo)t.target.GetType().GetProperty(prop.name) ?? t.target.GetType().GetField(prop.name);
				object from = member is PropertyInfo pi ? pi.GetValue(t.target) : ((FieldInfo)member).GetValue(t.target);
				if (from is Quaternion q)
					from = q.eulerAngles;
				values.Add((member, from, prop.relative ? Add(from, prop.value, 1) : prop.value));
			}
			return values;
		}

		static void Set(object target, MemberInfo member, object from, object to, float p)
		{
			object value = Add(from, Add(to, from, -1), p);
			var property = member as PropertyInfo;
			if ((property != null ? property.PropertyType : ((FieldInfo)member).FieldType) == typeof(Quaternion))
				value = Quaternion.Euler((Vector3)value);
			if (property != null)
				property.SetValue(target, value);
			else
				((FieldInfo)member).SetValue(target, value);
		}

		/// <summary>a + b * scale, for the tweened types.</summary>
		static object Add(object a, object b, float scale)
		{
			switch (a)
			{
				case Vector3 v: return v + (Vector3)b * scale;
				case Color c: return c + (Color)b * scale;
				default: return (float)a + (float)b * scale;
			}
		}

		static float Ease(EaseType ease, float t)
		{
			switch (ease)
			{
				case EaseType.EaseOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
				case EaseType.EaseInOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
				case EaseType.EaseOutElastic:
					if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
					return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
				default: return t;
			}
		}
	}
}
