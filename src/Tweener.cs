/// <summary>
/// Easing curves for the tweens. Each runs from 0 at t = 0 to 1 at t = 1; t is not clamped, so a
/// last frame past 1 carries on along the curve.
/// </summary>
public static class Tweener {
	public enum EaseType { Linear, EaseInCubic, EaseInOutSine, EaseOutBounce, EaseInOutSpecial }

	public static float Interpolation(float t, EaseType ease) {
		switch (ease) {
		case EaseType.EaseInCubic:
			return t * t * t;
		case EaseType.EaseInOutSine:
			return (float)(1 - System.Math.Cos(System.Math.PI * t)) * 0.5f;
		case EaseType.EaseOutBounce:
			return Bounce(t);
		case EaseType.EaseInOutSpecial:
			// Backs off a little before the start and overshoots the end before settling.
			const float back = 1.70158f * 1.525f;
			float s = 2 * t;
			return t < 0.5f
				? s * s * ((back + 1) * s - back) * 0.5f
				: ((s - 2) * (s - 2) * ((back + 1) * (s - 2) + back) + 2) * 0.5f;
		default:
			return t;
		}
	}

	static float Bounce(float t) {
		const float n = 7.5625f;
		const float d = 2.75f;
		if (t < 1 / d) {
			return n * t * t;
		}
		if (t < 2 / d) {
			t -= 1.5f / d;
			return n * t * t + 0.75f;
		}
		if (t < 2.5f / d) {
			t -= 2.25f / d;
			return n * t * t + 0.9375f;
		}
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
