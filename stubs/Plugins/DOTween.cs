// Stand-in for the DOTween tween library: DOLocalMoveX and OnComplete, moving localPosition.x
// linearly in scaled time, run by one kept updater object whether or not the target is active.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		internal Transform target;
		internal float from;
		internal float to;
		internal float duration;
		float elapsed;
		TweenCallback onComplete;

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>
		/// Moves the target on by dt seconds; true once the tween has ended.
		/// </summary>
		internal bool Step(float dt)
		{
			elapsed = Math.Min(elapsed + dt, duration);
			target.localPosition = new Vector3(from + (to - from) * elapsed / duration, target.localPosition.y, target.localPosition.z);
			if (elapsed < duration)
				return false;
			if (onComplete != null)
				onComplete();
			return true;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			Tweener tween = new Tweener { target = target, from = target.localPosition.x, to = endValue, duration = duration };
			TweenUpdater.Add(tween);
			return tween;
		}
	}

	class TweenUpdater : MonoBehaviour
	{
		static TweenUpdater instance;
		readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween)
		{
			if (!instance)
			{
				GameObject updater = new GameObject("[DOTween]");
				DontDestroyOnLoad(updater);
				instance = updater.AddComponent<TweenUpdater>();
			}
			instance.tweens.Add(tween);
		}

		void Update()
		{
			foreach (Tweener tween in tweens.ToArray())
				if (!tween.target || tween.Step(Time.deltaTime))
					tweens.Remove(tween);
		}
	}
}
