// Plain stand-in for the Unity engine: UI texts, images and buttons, and the event system that
// delivers clicks to them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent {
            List<Action> calls = new List<Action>();

            public void AddListener(Action call)
            {
                calls.Add(call);
            }

            public void Invoke()
            {
                calls.ForEach(call => call());
            }
        }
    }
}

namespace UnityEngine.EventSystems {
    public class EventSystem {
        // A click reaches a button only while it is active and interactable.
        internal static bool Click(GameObject target)
        {
            UI.Button button = target?.GetComponent<UI.Button>();
            if (button == null || !target.activeInHierarchy || !button.interactable) return false;
            button.onClick.Invoke();
            return true;
        }
    }
}
