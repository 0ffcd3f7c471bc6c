// Stand-in for the Unity engine (UnityEngine): vectors, rotations, rectangles, rays, planes and the
// box-collider raycast, written from the calls of FlipBlack's scripts.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => Text.Of(x, y);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity returns the zero vector for
		/// vectors too short to normalize.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
		public override string ToString() => Text.Of(x, y, z);
	}

	public record struct Vector4(float x, float y, float z, float w)
	{
		public override string ToString() => Text.Of(x, y, z, w);
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad * 0.5f;
			Vector3 v = axis.normalized * MathF.Sin(half);
			return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
		}
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			enter = along == 0 ? 0 : (-Vector3.Dot(ray.origin, normal) - distance) / along;
			return enter > 0;
		}
	}

	public static class Physics
	{
		// The nearest box collider of a scene object whose layer is in the mask, hit within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			float nearest = maxDistance;
			foreach (BoxCollider box in Host.Objects.Where(o => (layerMask & 1 << o.layer) != 0)
				.Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				// The box comes straight from the transform's position and localScale, and its
				// rotation is ignored. Unity instead uses the collider's own center and size and
				// turns the box with the object.
				Vector3 centre = box.transform.position, half = box.transform.localScale * 0.5f;
				float near = 0, far = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
					float min = Axis(centre, axis) - Math.Abs(Axis(half, axis)), max = Axis(centre, axis) + Math.Abs(Axis(half, axis));
					if (d == 0) { if (o < min || o > max) far = -1; continue; }
					float t1 = (min - o) / d, t2 = (max - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= nearest)
				{
					nearest = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Floor(float f) => MathF.Floor(f);
		public static float Round(float f) => MathF.Round(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// min inclusive, max exclusive; min when max <= min.
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	static class Text
	{
		internal static string Of(params float[] values)
			=> "(" + string.Join(", ", values.Select(v => v.ToString("F1", CultureInfo.InvariantCulture))) + ")";
	}
}
