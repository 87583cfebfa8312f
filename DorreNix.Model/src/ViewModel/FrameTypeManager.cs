using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DorreNix.Model.DataModel;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The kinds of value a frame can hold: how each is written in the scene file and how a tween
	/// moves between two of them. Numbers and points move; a resource file changes at the frame.
	/// </summary>
	public class FrameTypeManager
	{
		class FrameType
		{
			public Func<string, object> Parse;
			public Func<object, object, float, object> Interpolate;
		}

		static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		public static FrameTypeManager Instance { get; } = new FrameTypeManager ();

		readonly Dictionary<Type, FrameType> types = new Dictionary<Type, FrameType> {
			{ typeof (float), new FrameType { Parse = s => float.Parse (s, Invariant), Interpolate = (a, b, t) => Lerp ((float)a, (float)b, t) } },
			{ typeof (double), new FrameType { Parse = s => double.Parse (s, Invariant), Interpolate = (a, b, t) => (double)Lerp ((float)(double)a, (float)(double)b, t) } },
			{ typeof (int), new FrameType { Parse = s => int.Parse (s, Invariant), Interpolate = (a, b, t) => (int)Math.Round (Lerp ((int)a, (int)b, t)) } },
			{ typeof (PointF), new FrameType { Parse = s => Floats (s, p => new PointF (p [0], p [1])), Interpolate = (a, b, t) => new PointF (Lerp (((PointF)a).X, ((PointF)b).X, t), Lerp (((PointF)a).Y, ((PointF)b).Y, t)) } },
			{ typeof (Point3F), new FrameType { Parse = s => Floats (s, p => new Point3F (p [0], p [1], p [2])), Interpolate = (a, b, t) => new Point3F (Lerp (((Point3F)a).X, ((Point3F)b).X, t), Lerp (((Point3F)a).Y, ((Point3F)b).Y, t), Lerp (((Point3F)a).Z, ((Point3F)b).Z, t)) } },
			{ typeof (ResourceFile), new FrameType { Parse = ResourceFile.FromPath, Interpolate = (a, b, t) => a } },
		};

		static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * t;
		}

		static object Floats (string text, Func<float[], object> make)
		{
			return make (text.Split (',').Select (v => float.Parse (v, Invariant)).ToArray ());
		}

		/// <summary>
		/// A property can have frames when it is shown (it has a DisplayName), can be set, and holds
		/// a kind of value listed here.
		/// </summary>
		public bool CanCreateFrame (PropertyInfo property)
		{
			return property != null && property.CanWrite && property.GetCustomAttribute<DisplayNameAttribute> () != null && types.ContainsKey (property.PropertyType);
		}

		/// <summary>
		/// The value a share t (0..1) of the way from a to b.
		/// </summary>
		public object Interpolate (object a, object b, float t)
		{
			if (a == null || b == null || a.GetType () != b.GetType ())
				return CloneValue (a);
			return types [a is ResourceFile ? typeof (ResourceFile) : a.GetType ()].Interpolate (a, b, t);
		}

		public string Format (object value)
		{
			var formattable = value as IFormattable;
			return formattable != null ? formattable.ToString (null, Invariant) : value?.ToString () ?? "";
		}

		/// <summary>
		/// Null for no text.
		/// </summary>
		public object Parse (Type type, string text)
		{
			return string.IsNullOrEmpty (text) ? null : types [type].Parse (text);
		}

		/// <summary>
		/// Points are objects the editors change in place: frames keep copies of them.
		/// </summary>
		public static object CloneValue (object value)
		{
			var point = value as PointF;
			if (point != null)
				return new PointF (point.X, point.Y);
			var point3 = value as Point3F;
			if (point3 != null)
				return new Point3F (point3.X, point3.Y, point3.Z);
			return value;
		}
	}
}
