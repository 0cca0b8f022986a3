// Stand-in for Unity's UnityEngine.Transform and UnityEngine.RectTransform: called members only.
// A real tree: parent, ordered children, Find by path, sibling index, local and world position/rotation/scale.
// Every GameObject here carries a RectTransform; its rect is worked out from sizeDelta, anchors and the parent's rect.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    public class Transform : Component, IEnumerable
    {
        private Transform mParent;
        private readonly List<Transform> mChildren = new List<Transform>();
        private Vector3 mLocalPosition;
        private Quaternion mLocalRotation = Quaternion.identity;
        private Vector3 mLocalScale = Vector3.one;

        internal Transform()
        {
        }

        // ---------------------------------------------------------------- tree

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.mParent != null)
                {
                    t = t.mParent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public bool hasChanged { get; set; }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= mChildren.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return mChildren[index];
        }

        public IEnumerator GetEnumerator()
        {
            return mChildren.ToArray().GetEnumerator();
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, mParent) || mDestroyed)
            {
                return;
            }
            for (Transform t = p; t != null; t = t.mParent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Can't make '" + name + "' a child of its own descendant.");
                    return;
                }
            }
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            GameObject go = gameObject;
            Activation.Change(go, delegate
            {
                if (mParent != null)
                {
                    mParent.mChildren.RemoveAll(x => ReferenceEquals(x, this));
                }
                else
                {
                    SceneRoots.Remove(go);
                }
                mParent = p;
                if (p != null)
                {
                    p.mChildren.Add(this);
                    go.mIsAsset = false;
                    if (p.gameObject.mPlaceholder && p.root.gameObject.mIsAsset)
                    {
                        // Built into a placeholder prefab: part of the placeholder.
                        go.mPlaceholder = true;
                    }
                }
                else if (!go.mIsAsset)
                {
                    SceneRoots.Add(go);
                }
            });
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                mLocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            hasChanged = true;
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        internal void DetachFromParent()
        {
            if (mParent != null)
            {
                mParent.mChildren.RemoveAll(x => ReferenceEquals(x, this));
                mParent = null;
            }
        }

        // Links a cloned child under this transform without life cycle (Instantiate builds the tree first).
        internal void AdoptForClone(Transform child)
        {
            child.mParent = this;
            mChildren.Add(child);
        }

        public void DetachChildren()
        {
            foreach (Transform c in mChildren.ToArray())
            {
                c.SetParent(null);
            }
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.mParent)
            {
                if (ReferenceEquals(t, p))
                {
                    return true;
                }
            }
            return false;
        }

        public Transform Find(string n)
        {
            Transform t = FindExisting(n);
            // On a placeholder object, a path that is not found is created instead of returning
            // null as Unity does, so Find succeeds there for any non-empty name.
            if (t == null && gameObject != null && gameObject.mPlaceholder && !string.IsNullOrEmpty(n))
            {
                t = Placeholders.CreatePath(this, n);
            }
            return t;
        }

        public Transform FindChild(string n)
        {
            return Find(n);
        }

        internal Transform FindExisting(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform c in t.mChildren)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public int GetSiblingIndex()
        {
            if (mParent == null)
            {
                return Math.Max(0, SceneRoots.IndexOf(gameObject));
            }
            return mParent.mChildren.FindIndex(x => ReferenceEquals(x, this));
        }

        public void SetSiblingIndex(int index)
        {
            if (mParent == null)
            {
                SceneRoots.Move(gameObject, index);
                return;
            }
            List<Transform> list = mParent.mChildren;
            list.RemoveAll(x => ReferenceEquals(x, this));
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        // ---------------------------------------------------------------- position, rotation, scale

        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; hasChanged = true; }
        }

        public Quaternion localRotation
        {
            get { return mLocalRotation; }
            set { mLocalRotation = value; hasChanged = true; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; hasChanged = true; }
        }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = mLocalRotation * Vector3.Scale(mLocalScale, p) + mLocalPosition;
            return mParent == null ? local : mParent.TransformPoint(local);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = mParent == null ? p : mParent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(mLocalRotation) * (inParent - mLocalPosition);
            return new Vector3(Div(v.x, mLocalScale.x), Div(v.y, mLocalScale.y), Div(v.z, mLocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 d)
        {
            return rotation * d;
        }

        public Vector3 InverseTransformDirection(Vector3 d)
        {
            return Quaternion.Inverse(rotation) * d;
        }

        public Vector3 TransformVector(Vector3 v)
        {
            return TransformPoint(v) - TransformPoint(Vector3.zero);
        }

        public Vector3 InverseTransformVector(Vector3 v)
        {
            return InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero);
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.World)
            {
                position += translation;
            }
            else
            {
                position += TransformDirection(translation);
            }
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void SetPositionAndRotation(Vector3 p, Quaternion r)
        {
            position = p;
            rotation = r;
        }
    }

    public sealed class RectTransform : Transform
    {
        private Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 mPivot = new Vector2(0.5f, 0.5f);
        private Vector2 mSizeDelta = new Vector2(100f, 100f);

        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public Vector2 anchorMin
        {
            get { return mAnchorMin; }
            set { mAnchorMin = value; Changed(); }
        }

        public Vector2 anchorMax
        {
            get { return mAnchorMax; }
            set { mAnchorMax = value; Changed(); }
        }

        public Vector2 pivot
        {
            get { return mPivot; }
            set { mPivot = value; Changed(); }
        }

        public Vector2 sizeDelta
        {
            get { return mSizeDelta; }
            set { mSizeDelta = value; Changed(); }
        }

        // The anchored position is kept as the local position's x and y.
        public Vector2 anchoredPosition
        {
            // Unity measures anchoredPosition from the anchor reference point in the parent rect,
            // so it equals localPosition only for centred anchors under a centred-pivot parent;
            // here the two are always the same x and y, whatever the anchors.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        private Vector2 ParentSize
        {
            get
            {
                RectTransform p = parent as RectTransform;
                return p == null ? new Vector2(Screen.width, Screen.height) : p.rect.size;
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize;
                Vector2 size = new Vector2(mSizeDelta.x + (mAnchorMax.x - mAnchorMin.x) * ps.x, mSizeDelta.y + (mAnchorMax.y - mAnchorMin.y) * ps.y);
                return new Rect(-mPivot.x * size.x, -mPivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(mSizeDelta, mPivot); }
            set
            {
                Vector2 oldMax = offsetMax;
                mSizeDelta = oldMax - value;
                anchoredPosition = value + Vector2.Scale(mSizeDelta, mPivot);
                Changed();
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(mSizeDelta, Vector2.one - mPivot); }
            set
            {
                Vector2 oldMin = offsetMin;
                mSizeDelta = value - oldMin;
                anchoredPosition = oldMin + Vector2.Scale(mSizeDelta, mPivot);
                Changed();
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 ps = ParentSize;
            Vector2 sd = mSizeDelta;
            int i = (int)axis;
            sd[i] = size - (mAnchorMax[i] - mAnchorMin[i]) * ps[i];
            sizeDelta = sd;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            Vector2 amin = mAnchorMin;
            Vector2 amax = mAnchorMax;
            amin[axis] = end ? 1f : 0f;
            amax[axis] = end ? 1f : 0f;
            mAnchorMin = amin;
            mAnchorMax = amax;
            Vector2 sd = mSizeDelta;
            sd[axis] = size;
            mSizeDelta = sd;
            Vector2 ap = anchoredPosition;
            ap[axis] = end ? -inset - size * (1f - mPivot[axis]) : inset + size * mPivot[axis];
            anchoredPosition = ap;
            Changed();
        }

        public void GetLocalCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin, 0f);
            corners[1] = new Vector3(r.xMin, r.yMax, 0f);
            corners[2] = new Vector3(r.xMax, r.yMax, 0f);
            corners[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++)
            {
                corners[i] = TransformPoint(corners[i]);
            }
        }

        /// <summary>
        /// Does nothing, since rect is worked out again on every read and there is nothing to
        /// refresh.
        /// </summary>
        public void ForceUpdateRectTransforms()
        {
        }

        private void Changed()
        {
            hasChanged = true;
        }
    }

    public class UnityException : Exception
    {
        public UnityException()
        {
        }

        public UnityException(string message) : base(message)
        {
        }

        public UnityException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
