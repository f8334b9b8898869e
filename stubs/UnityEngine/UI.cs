// Stand-in for Unity's UnityEngine.UI (Button, Text): the state the game's handlers read.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The scene wires the handler with AddListener; the host presses with Invoke.</summary>
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                listeners.ForEach(call => call());
            }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
