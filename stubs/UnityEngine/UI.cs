// Stand-in of the Unity engine's UI and rendering components: Canvas, CanvasGroup, Sprite,
// SpriteRenderer, Animator, ParticleSystem (UnityEngine); Text, Image, Button, Toggle, InputField,
// ScrollRect, LayoutElement (UnityEngine.UI); UnityEvent (UnityEngine.Events); pointer and drag
// events (UnityEngine.EventSystems); and the third-party UIParticleSystem component.
// Written from the calls the game's scripts make; not Unity's code. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer { }

    public class RuntimeAnimatorController : Object { }

    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        internal MinMaxGradient startColor;

        /// <summary>
        /// Both bodies are empty, so nothing starts or stops, unlike Unity's ParticleSystem, which
        /// begins or halts emission on these calls.
        /// </summary>
        public void Play() { }
        public void Stop() { }

        public MainModule main => new MainModule { system = this };

        // A struct copy that writes through to its system, as in Unity.
        public struct MainModule
        {
            internal ParticleSystem system;
            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value; }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }

        internal UnityEvent Copy()
        {
            var e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public FontStyle fontStyle { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        // As Unity's Button: a click on an active, enabled, interactable button invokes onClick.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public bool isOn { get; set; }

        // As Unity's Toggle: a click on an active, enabled, interactable toggle flips it.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // This only flips isOn, since the stub has no onValueChanged event, unlike Unity's
            // Toggle, which raises onValueChanged whenever isOn changes.
            if (isActiveAndEnabled && interactable) isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        Graphic placeholderGraphic;

        public string text { get; set; } = "";
        public bool isFocused { get; internal set; }

        public void Select() => isFocused = true;

        // The scene's placeholder Text child; made on first use.
        public Graphic placeholder
        {
            get
            {
                // Unity returns whatever Graphic the scene assigned, which may be null; this stub
                // never gives null and makes a Text child on the first read.
                if (placeholderGraphic == null)
                {
                    var child = new GameObject("Placeholder");
                    child.transform.SetParent(transform, false);
                    placeholderGraphic = child.AddComponent<Text>();
                }
                return placeholderGraphic;
            }
        }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public bool vertical { get; set; } = true;
        /// <summary>
        /// These drag handlers are empty, so nothing scrolls, unlike Unity's ScrollRect, which
        /// moves its content with the pointer.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class LayoutElement : MonoBehaviour
    {
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
        public float flexibleWidth { get; set; } = -1;
        public float flexibleHeight { get; set; } = -1;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        internal PointerEventData() { }

        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public Vector2 position { get; set; }

        public void Reset() { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}

/// <summary>Stand-in of the third-party UIParticleSystem component (UI particle effects); draws nothing.</summary>
public class UIParticleSystem : UnityEngine.MonoBehaviour { }
