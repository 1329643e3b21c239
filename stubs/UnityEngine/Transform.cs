// Stand-in for Unity's Transform and RectTransform (UnityEngine): the parent/children tree, local and
// world position, rotation and scale through real matrices, sibling order, Find, and the RectTransform
// layout values (anchors, pivot, anchoredPosition, sizeDelta, rect, offsets).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] internal Vector3 m_LocalPosition;
		[SerializeField] private Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] private Vector3 m_LocalScale = Vector3.one;
		private Transform m_Parent;
		private readonly List<Transform> m_Children = new List<Transform>();

		protected Transform() { }

		// RectTransform keeps its position as anchoredPosition; these are the hooks for that.
		internal virtual Vector3 GetLocalPosition() { return m_LocalPosition; }
		internal virtual void SetLocalPosition(Vector3 value) { m_LocalPosition = value; }

		internal virtual void TakeOver(Transform old)
		{
			m_LocalPosition = old.localPosition;
			m_LocalRotation = old.m_LocalRotation;
			m_LocalScale = old.m_LocalScale;
			m_Parent = old.m_Parent;
			if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
			m_Children.AddRange(old.m_Children);
			foreach (Transform c in m_Children) c.m_Parent = this;
		}

		public Vector3 localPosition { get { return GetLocalPosition(); } set { SetLocalPosition(value); } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.normalized; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPosition, m_LocalRotation, m_LocalScale);
				return m_Parent == null ? m : m_Parent.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Internal here, so game code cannot read it; Unity's lossyScale is public.
		/// </summary>
		internal Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint3x4(p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
		// ---- the tree -----------------------------------------------------------------------------

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_Parent) return;
			if (p != null && p.IsChildOf(this)) { Debug.LogError("SetParent: the new parent is a child of " + name); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			GameObject.ChangeActivity(gameObject, () => {
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = p;
				if (p != null) p.m_Children.Add(this);
				if (!worldPositionStays) return;
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			});
		}
		private static float Div(float a, float b) { return b == 0f ? a : a / b; }

		internal bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.m_Parent)
				if (t == p) return true;
			return false;
		}

		private List<Transform> Siblings()
		{
			if (m_Parent != null) return m_Parent.m_Children;
			var roots = new List<Transform>();
			foreach (GameObject go in StandIn.Engine.GameObjects())
				if (go.transform.m_Parent == null) roots.Add(go.transform);
			return roots;
		}
		public int GetSiblingIndex() { return Siblings().IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			// A root transform is left where it is here, whereas Unity reorders root objects in
			// the scene; GetSiblingIndex for a root counts in the order the engine registered the
			// objects, not in a scene order.
			if (m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Insert(Mathf.Clamp(index, 0, m_Parent.m_Children.Count), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		// A child by name, or a path of names separated by '/'; inactive children count.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < m_Children.Count; i++) yield return m_Children[i];
		}
	}

	public sealed class RectTransform : Transform
	{
		[SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[SerializeField] private Vector2 m_AnchoredPosition;
		[SerializeField] private Vector2 m_SizeDelta = new Vector2(100f, 100f);
		[SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

		private Rect ParentRect()
		{
			var p = parent as RectTransform;
			return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f);
		}

		// Where, in the parent's space, the pivot sits when anchoredPosition is zero.
		private Vector2 AnchorReference()
		{
			Rect pr = ParentRect();
			return new Vector2(pr.x + pr.width * (m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x),
				pr.y + pr.height * (m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y));
		}

		internal override Vector3 GetLocalPosition()
		{
			Vector2 r = AnchorReference();
			return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalPosition.z);
		}
		internal override void SetLocalPosition(Vector3 value)
		{
			Vector2 r = AnchorReference();
			m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
			m_LocalPosition.z = value.z;
		}

		internal override void TakeOver(Transform old)
		{
			base.TakeOver(old);
			SetLocalPosition(m_LocalPosition);
		}

		// The rectangle in this transform's own space, relative to its pivot.
		public Rect rect
		{
			get
			{
				Rect pr = ParentRect();
				float w = pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}

		public Vector2 offsetMax
		{
			get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 d = value - offsetMax;
				m_SizeDelta += d;
				m_AnchoredPosition += Vector2.Scale(d, m_Pivot);
			}
		}
	}
}
