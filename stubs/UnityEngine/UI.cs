// Stand-in for the Unity engine (not the engine): UnityEngine.UI and UnityEngine.Events as plain state (no drawing, no input).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        internal UnityEvent Copy()
        {
            var e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            return e;
        }
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        /// <summary>
        /// This Button has no pointer handling of its own, unlike Unity's, which invokes onClick
        /// when an interactable button is clicked.
        /// </summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
