// Stand-in for the Unity UI (UnityEngine.UI): Text, Slider, Image and Button, with the members the
// scripts use. A button's click list is filled by the scene builder, as the inspector would.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Image : Behaviour
    {
        float fill = 1;

        // Kept within 0..1, as the engine does.
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}
