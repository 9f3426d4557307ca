// Stand-in for Unity UI (Text, Button with onClick), UnityEvent, Unity Analytics (CustomEvent prints the event),
// and the EventSystems and SceneManagement namespaces, which the scripts import but do not use.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public TextAnchor alignment;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Unity's CustomEvent returns an AnalyticsResult, but this one returns nothing. It also
        /// prints through Debug.Print, so the same event logged twice in a row appears once,
        /// followed by a repeat count.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> pair in eventData)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            Debug.Print("Analytics " + customEventName + ": " + string.Join(", ", pairs));
        }
    }
}

namespace UnityEngine.EventSystems
{
    internal static class Imported { }
}

namespace UnityEngine.SceneManagement
{
    internal static class Imported { }
}
