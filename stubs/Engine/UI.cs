// Stand-in for the engine's UI (Text, Slider, Button), its events, and the ads SDK's namespace.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>Clamped to 0..1, so a bar that fills reaches exactly 1.</summary>
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(l => l());
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>An empty placeholder, so that the ads SDK's namespace exists.</summary>
    public static class Advertisement
    {
    }
}
