// Stand-in for UnityEngine.UI (Image, Button, Toggle, ToggleGroup) and UnityEngine.Events (UnityEvent): no canvas is
// drawn; the host clicks a button or turns a toggle on.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Events are plain delegate lists, and turning a Toggle on switches off the rest of its group.
    /// </summary>
    public class UnityEvent
    {
        event Action calls;

        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T>
    {
        event Action<T> calls;

        public void AddListener(Action<T> call) => calls += call;
        public void Invoke(T arg) => calls?.Invoke(arg);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                Host.Say(name + ": sprite " + value?.name);
            }
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        bool on;
        ToggleGroup toggleGroup;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup = value;
                // Setting the group to null throws here, unlike Unity, which accepts null and
                // unregisters the toggle from its old group.
                value.toggles.Add(this);
            }
        }

        // 変わった時だけ通知する。オンにすると同じグループの他はオフになる
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (value && toggleGroup != null)
                {
                    foreach (Toggle other in toggleGroup.toggles) if (other != this) other.isOn = false;
                }
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal List<Toggle> toggles = new List<Toggle>();
    }
}
