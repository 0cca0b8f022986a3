// Stand-in for Unity's UnityEngine.Component and UnityEngine.Behaviour: called members only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject mGameObject;

        internal void Attach(GameObject go)
        {
            mGameObject = go;
        }

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject == null ? null : mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject == null ? base.name : mGameObject.name; }
            set
            {
                if (mGameObject != null)
                {
                    mGameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mGameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return mGameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            mGameObject.GetComponents(results);
        }

        public Component[] GetComponents(Type type)
        {
            return mGameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return mGameObject.GetComponentInChildren(type);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return mGameObject.GetComponentInChildren(type, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> result)
        {
            mGameObject.GetComponentsInChildren(result);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            mGameObject.GetComponentsInChildren(includeInactive, result);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return mGameObject.GetComponentsInChildren(type);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }

        public Component GetComponentInParent(Type type)
        {
            return mGameObject.GetComponentInParent(type);
        }

        public T[] GetComponentsInParent<T>()
        {
            return mGameObject.GetComponentsInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return mGameObject.GetComponentsInParent<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            mGameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            mGameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            mGameObject.SendMessage(methodName, value, options);
        }

        // ---------------------------------------------------------------- life cycle hooks of the engine

        // The GameObject became active in the hierarchy (or the component was added to an active one).
        internal virtual void EngineActivate()
        {
        }

        // The GameObject stops being active in the hierarchy.
        internal virtual void EngineDeactivate()
        {
        }

        // The component or its GameObject is destroyed.
        internal virtual void EngineDestroy()
        {
            mDestroyed = true;
        }

        internal override void OnDestroyRequested()
        {
            if (mDestroyed)
            {
                return;
            }
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'.");
                return;
            }
            EngineDestroy();
            if (mGameObject != null)
            {
                mGameObject.RemoveComponent(this);
            }
        }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                OnEnabledChanged();
            }
        }

        /// <summary>
        /// The body is empty, so a Behaviour that does not override this hook only flips the flag
        /// when enabled changes. In Unity, toggling enabled on a script sends OnEnable or
        /// OnDisable.
        /// </summary>
        internal virtual void OnEnabledChanged()
        {
        }

        public bool isActiveAndEnabled
        {
            get { return mEnabled && gameObject != null && gameObject.activeInHierarchy; }
        }
    }
}
