// Stand-in for Unity's UI components: Button (clicks come from the host), Image and Text.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            public void Invoke()
            {
                foreach (var call in calls.ToArray())
                    call();
            }
        }
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
