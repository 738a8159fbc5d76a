// Stand-in for Unity UI and TextMesh Pro: texts, images, buttons and toggles with their events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        private List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
        internal override UnityEventBase Copy()
        {
            UnityEvent e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            return e;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
        internal override UnityEventBase Copy()
        {
            UnityEvent<T0> e = (UnityEvent<T0>)MemberwiseClone();
            e.listeners = new List<UnityAction<T0>>(listeners);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        private bool on;

        // Switching fires onValueChanged; switching one on turns the others of its group off.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
                // Here switching off always works, while Unity's default ToggleGroup keeps its
                // last toggle on.
                if (!value || group is null) return;
                // Here the group's members are found among its object's children, while Unity's
                // ToggleGroup tracks each toggle assigned to it wherever it sits.
                foreach (Toggle other in group.gameObject.GetComponentsInChildren<Toggle>())
                {
                    if (other != this && other.group == group) other.isOn = false;
                }
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
