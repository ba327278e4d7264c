// Stand-in for the DOTween plug-in, which can't be had here: DOAnchorPosX and DOAnchorPosY move a RectTransform
// from where it is to the end value, shaped by the ease, as the engine's frames pass.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		InSine,
		OutSine
	}

	public class Tweener
	{
		internal static readonly List<Tweener> Running = new List<Tweener>();

		private readonly RectTransform _target;

		private readonly Vector2 _from;

		private readonly Vector2 _to;

		private readonly float _duration;

		private float _elapsed;

		/// <summary>
		/// When unset, this is InSine, the enum's first member, whereas DOTween's own default ease
		/// is OutQuad.
		/// </summary>
		private Ease _ease;

		private Action _onComplete;

		internal Tweener(RectTransform target, Vector2 to, float duration)
		{
			_target = target;
			_from = target.anchoredPosition;
			_to = to;
			_duration = duration;
			Running.Add(this);
		}

		public Tweener SetEase(Ease ease)
		{
			_ease = ease;
			return this;
		}

		public Tweener OnComplete(Action action)
		{
			_onComplete = action;
			return this;
		}

		internal static void Step(float deltaTime)
		{
			foreach (Tweener tweener in Running.ToArray())
			{
				tweener._elapsed = Math.Min(tweener._elapsed + deltaTime, tweener._duration);
				tweener.Move();
			}
		}

		private void Move()
		{
			if (_target == null)
			{
				Running.Remove(this);
				return;
			}
			// A zero duration divides by zero here, whereas DOTween completes such a tween at
			// once.
			double half = _elapsed / _duration * Math.PI / 2;
			float k = (float)(_ease == Ease.InSine ? 1 - Math.Cos(half) : Math.Sin(half));
			_target.anchoredPosition = new Vector2(_from.x + (_to.x - _from.x) * k, _from.y + (_to.y - _from.y) * k);
			if (_elapsed == _duration)
			{
				Running.Remove(this);
				if (_onComplete != null)
				{
					_onComplete();
				}
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
		{
			return new Tweener(target, new Vector2(endValue, target.anchoredPosition.y), duration);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
		{
			return new Tweener(target, new Vector2(target.anchoredPosition.x, endValue), duration);
		}
	}
}
