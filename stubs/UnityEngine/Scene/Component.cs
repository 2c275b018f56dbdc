// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic] internal static GameObject s_constructing;
        internal GameObject m_game_object;

        public Component() { m_game_object = s_constructing; }

        public GameObject gameObject { get { return m_game_object; } }
        public Transform transform { get { return m_game_object != null ? m_game_object.transform : null; } }
        public string tag { get { return m_game_object.tag; } set { m_game_object.tag = value; } }

        public T GetComponent<T>() { return m_game_object.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_game_object.GetComponent(type); }
        public T[] GetComponents<T>() { return m_game_object.GetComponents<T>(); }
        public void GetComponents(Type type, List<Component> results) { UnityEngine.UI.UIComponents.Get(this, type, results); }
        public T GetComponentInChildren<T>() { return m_game_object.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_game_object.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_game_object.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_game_object.GetComponentsInChildren<T>(includeInactive, result); }
        public T GetComponentInParent<T>() { return m_game_object.GetComponentInParent<T>(); }

        // the Unity 4 shortcuts to a sibling component
        public Animation animation { get { return m_game_object.animation; } }
        public Renderer renderer { get { return m_game_object.renderer; } }
        public Collider collider { get { return m_game_object.collider; } }
        public Camera camera { get { return m_game_object.camera; } }

        public void SendMessage(string methodName) { m_game_object.SendMessage(methodName); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_game_object.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && gameObject != null && !gameObject.m_is_asset && !m_destroyed) mb.Reconcile(gameObject.activeInHierarchy);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }
}
