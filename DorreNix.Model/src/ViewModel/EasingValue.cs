using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The easing presets (Penner's curves), then TweenNone (frames of different easings) and
	/// Custom (a cubic Bezier through PropPoints).
	/// </summary>
	public enum TweenType
	{
		Liner = 0,
		Sine_EaseIn, Sine_EaseOut, Sine_EaseInOut,
		Quad_EaseIn, Quad_EaseOut, Quad_EaseInOut,
		Cubic_EaseIn, Cubic_EaseOut, Cubic_EaseInOut,
		Quart_EaseIn, Quart_EaseOut, Quart_EaseInOut,
		Quint_EaseIn, Quint_EaseOut, Quint_EaseInOut,
		Expo_EaseIn, Expo_EaseOut, Expo_EaseInOut,
		Circ_EaseIn, Circ_EaseOut, Circ_EaseInOut,
		Elastic_EaseIn, Elastic_EaseOut, Elastic_EaseInOut,
		Back_EaseIn, Back_EaseOut, Back_EaseInOut,
		Bounce_EaseIn, Bounce_EaseOut, Bounce_EaseInOut,
		TweenNone = 10000,
		Custom = -1
	}

	/// <summary>
	/// How a tween runs from one frame to the next: Ease maps the share of time passed (0..1) to
	/// the share of the way gone.
	/// </summary>
	public class EasingValue
	{
		public EasingValue (TweenType tweenType) : this (tweenType, null)
		{
		}

		public EasingValue (TweenType tweenType, List<PointF> points)
		{
			TweenType = tweenType;
			PropPoints = points != null && points.Count == 4 ? points : new List<PointF> { new PointF (0, 0), new PointF (0, 0), new PointF (1, 1), new PointF (1, 1) };
		}

		public TweenType TweenType { get; set; }

		/// <summary>
		/// The four points of the custom curve: start, two control points, end.
		/// </summary>
		public List<PointF> PropPoints { get; private set; }

		public object Clone ()
		{
			return new EasingValue (TweenType, PropPoints.Select (p => new PointF (p.X, p.Y)).ToList ());
		}

		public override bool Equals (object obj)
		{
			var other = obj as EasingValue;
			return other != null && other.TweenType == TweenType &&
				(TweenType != TweenType.Custom || PropPoints.Zip (other.PropPoints, (a, b) => a.X == b.X && a.Y == b.Y).All (same => same));
		}

		public override int GetHashCode ()
		{
			return TweenType.GetHashCode ();
		}

		public float Ease (float t)
		{
			if (TweenType == TweenType.Custom)
				return Bezier (t);
			return (float)Preset (TweenType, t);
		}

		/// <summary>
		/// The curve's y where its x is t: x(s) is solved for s by bisection (x grows with s while
		/// the control points' x stay in 0..1).
		/// </summary>
		float Bezier (float t)
		{
			double lo = 0, hi = 1, s = t;
			for (int i = 0; i < 40; i++) {
				s = (lo + hi) / 2;
				if (Cubic (s, p => p.X) < t)
					lo = s;
				else
					hi = s;
			}
			return (float)Cubic (s, p => p.Y);
		}

		double Cubic (double s, Func<PointF, float> axis)
		{
			double u = 1 - s;
			return u * u * u * axis (PropPoints [0]) + 3 * u * u * s * axis (PropPoints [1]) + 3 * u * s * s * axis (PropPoints [2]) + s * s * s * axis (PropPoints [3]);
		}

		static double Preset (TweenType type, double t)
		{
			string name = type.ToString ();
			int cut = name.IndexOf ('_');
			if (cut < 0)
				return t;
			Func<double, double> easeIn = EaseIn (name.Substring (0, cut));
			switch (name.Substring (cut + 1)) {
			case "EaseIn":
				return easeIn (t);
			case "EaseOut":
				return 1 - easeIn (1 - t);
			default:
				return t < 0.5 ? easeIn (2 * t) / 2 : 1 - easeIn (2 - 2 * t) / 2;
			}
		}

		static Func<double, double> EaseIn (string family)
		{
			switch (family) {
			case "Sine":
				return t => 1 - Math.Cos (t * Math.PI / 2);
			case "Quad":
				return t => t * t;
			case "Cubic":
				return t => t * t * t;
			case "Quart":
				return t => Math.Pow (t, 4);
			case "Quint":
				return t => Math.Pow (t, 5);
			case "Expo":
				return t => t == 0 ? 0 : Math.Pow (2, 10 * (t - 1));
			case "Circ":
				return t => 1 - Math.Sqrt (1 - t * t);
			case "Elastic":
				return t => t == 0 || t == 1 ? t : -Math.Pow (2, 10 * (t - 1)) * Math.Sin ((t - 1.075) * 2 * Math.PI / 0.3);
			case "Back":
				return t => t * t * (2.70158 * t - 1.70158);
			default:
				return t => 1 - BounceOut (1 - t);
			}
		}

		static double BounceOut (double t)
		{
			if (t < 1 / 2.75)
				return 7.5625 * t * t;
			if (t < 2 / 2.75)
				return 7.5625 * (t -= 1.5 / 2.75) * t + 0.75;
			if (t < 2.5 / 2.75)
				return 7.5625 * (t -= 2.25 / 2.75) * t + 0.9375;
			return 7.5625 * (t -= 2.625 / 2.75) * t + 0.984375;
		}

		/// <summary>
		/// "Name", or "Custom:x0,y0;x1,y1;x2,y2;x3,y3" for the custom curve, as the scene file keeps it.
		/// </summary>
		public override string ToString ()
		{
			if (TweenType != TweenType.Custom)
				return TweenType.ToString ();
			return "Custom:" + string.Join (";", PropPoints.Select (p => p.ToString ()));
		}

		public static EasingValue Parse (string text)
		{
			string[] parts = text.Split (':');
			TweenType type;
			if (!Enum.TryParse (parts [0], out type))
				type = TweenType.Liner;
			List<PointF> points = parts.Length < 2 ? null : parts [1].Split (';').Select (p => (PointF)FrameTypeManager.Instance.Parse (typeof (PointF), p)).ToList ();
			return new EasingValue (type, points);
		}
	}
}
