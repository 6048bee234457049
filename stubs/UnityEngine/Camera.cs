// Stand-in for UnityEngine.Camera: renders nothing, but its projection is real (perspective or
// orthographic, from the transform, fieldOfView and the pixel rect on Screen; screen y up from
// the bottom as in Unity). Own code written from the callers in src/.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;

		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

		public Camera() { }

		/// <summary>
		/// Takes the object FindWithTag gives and returns its Camera without checking that the
		/// camera is enabled; Unity's Camera.main gives the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				if (go == null) return null;
				return go.GetComponent(typeof(Camera)) as Camera;
			}
		}

		// normalized viewport rect on the screen
		public Rect rect
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
			set
			{
				float w = Screen.width, h = Screen.height;
				if (w <= 0f || h <= 0f) return;
				m_Rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
			}
		}

		/// <summary>
		/// This is read-only and worked out each time from the pixel rect, whereas Unity's aspect
		/// can also be set.
		/// </summary>
		public float aspect
		{
			get
			{
				Rect p = pixelRect;
				return p.height > 0f ? p.width / p.height : 1f;
			}
		}

		// camera-space point (x right, y up, z forward) for a viewport point at depth z
		Vector3 ViewportToCameraSpace(float vx, float vy, float z)
		{
			float nx = vx * 2f - 1f, ny = vy * 2f - 1f;
			if (orthographic)
				return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z);
			float t = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * t * aspect * z, ny * t * z, z);
		}

		Vector3 CameraSpaceToViewport(Vector3 c)
		{
			if (orthographic)
			{
				float hw = orthographicSize * aspect, hh = orthographicSize;
				return new Vector3((c.x / hw + 1f) * 0.5f, (c.y / hh + 1f) * 0.5f, c.z);
			}
			float t = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = c.z;
			if (Math.Abs(z) < 1E-07f) z = z < 0f ? -1E-07f : 1E-07f;
			return new Vector3((c.x / (z * t * aspect) + 1f) * 0.5f, (c.y / (z * t) + 1f) * 0.5f, c.z);
		}

		Vector3 ToWorld(Vector3 cameraSpace) { return transform.position + transform.rotation * cameraSpace; }
		Vector3 ToCamera(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }

		Vector3 ScreenToViewport(Vector3 p)
		{
			Rect r = pixelRect;
			float w = r.width != 0f ? r.width : 1f, h = r.height != 0f ? r.height : 1f;
			return new Vector3((p.x - r.x) / w, (p.y - r.y) / h, p.z);
		}

		Vector3 ViewportToScreen(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position) { return CameraSpaceToViewport(ToCamera(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreen(WorldToViewportPoint(position)); }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return ToWorld(ViewportToCameraSpace(position.x, position.y, position.z)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewport(position)); }

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ToWorld(ViewportToCameraSpace(position.x, position.y, nearClipPlane));
			if (orthographic) return new Ray(near, transform.rotation * Vector3.forward);
			Vector3 far = ToWorld(ViewportToCameraSpace(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}

		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewport(position)); }
	}
}
