// Stand-in for DOTween (DG.Tweening), a Unity plug-in that no registry serves: the transform
// reaches the target after the duration on the player loop's clock, then OnComplete runs.
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum RotateMode { Fast }

	public class Tweener
	{
		Transform target;
		Vector3 from, to;
		bool rotate;
		float duration, elapsed;
		TweenCallback onComplete;

		internal Tweener(Transform target, Vector3 to, float duration, bool rotate)
		{
			this.target = target;
			this.from = rotate ? target.localEulerAngles : target.localPosition;
			this.to = to;
			this.duration = duration;
			this.rotate = rotate;
			PlayerLoop.tweens.Add(this);
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		internal void Advance(float step)
		{
			elapsed += step;
			Vector3 value = Vector3.Lerp(from, to, elapsed >= duration ? 1f : elapsed / duration);
			if (rotate) target.localEulerAngles = value;
			else target.localPosition = value;
			if (elapsed < duration) return;
			PlayerLoop.tweens.Remove(this);
			onComplete?.Invoke();
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			// The snapping argument is ignored in this stub, unlike DOTween, which rounds the
			// tweened values when it is true.
			return new Tweener(target, endValue, duration, false);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			// This stub tweens the local Euler angles, while DOTween's DORotate tweens the world
			// rotation.
			return new Tweener(target, endValue, duration, true);
		}
	}
}
