// Stand-in for the Unity engine's UI (UnityEngine.UI), events (UnityEngine.Events) and pointer
// events (UnityEngine.EventSystems): components keep their values and fire their events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// Events hold saved listeners, found by name through reflection when invoked, and listeners
    /// added by code. UI components fire them from property setters or from EventSystem.Click and
    /// Press, which send pointer calls to enabled handlers.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Persistent listeners (from a prefab, copied by Instantiate) and runtime listeners.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal class PersistentCall { public Object target; public string method; public string argument; }
        [SerializeField] internal List<PersistentCall> persistent = new List<PersistentCall>();

        internal void AddPersistentListener(Object target, string method, string argument)
        {
            persistent.Add(new PersistentCall { target = target, method = method, argument = argument });
        }

        internal UnityEventBase CloneWith(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (PersistentCall p in persistent)
                copy.persistent.Add(new PersistentCall { target = map.TryGetValue(p.target, out Object m) ? m : p.target, method = p.method, argument = p.argument });
            return copy;
        }

        protected void InvokePersistent(object dynamicArg)
        {
            foreach (PersistentCall p in persistent.ToArray())
            {
                if (p.target == null) continue;
                // Picks the first method of that name with at most one parameter, while Unity
                // resolves the listener by its saved signature and argument type.
                MethodInfo m = p.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == p.method && x.GetParameters().Length <= 1);
                if (m == null) { Debug.LogError("missing listener " + p.method + " on " + p.target); continue; }
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { p.argument != null ? Convert.ChangeType(p.argument, ps[0].ParameterType) : dynamicArg };
                try { m.Invoke(p.target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction c in calls.ToArray()) c();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> c in calls.ToArray()) c(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { protected virtual void OnDisable() { } }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerPress { get; set; }
        public int clickCount { get; set; } = 1;
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        static EventSystem instance;
        /// <summary>The host's pointer: there is always one, and it is over the UI while a click is under way.</summary>
        public static EventSystem current { get { return instance ?? (instance = new GameObject("EventSystem").AddComponent<EventSystem>()); } }
        internal static bool pointerDown;
        public bool IsPointerOverGameObject() { return pointerDown; }
        public bool IsPointerOverGameObject(int pointerId) { return pointerDown; }

        /// <summary>Not a Unity member: a tap on the object, as the host's click command gives it.</summary>
        public static void Click(GameObject go)
        {
            PointerEventData data = new PointerEventData { pointerPress = go };
            pointerDown = true;
            try
            {
                Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            }
            finally { pointerDown = false; }
        }

        /// <summary>Each enabled handler of the kind on the object; as in Unity, a handler's exception is logged and play goes on.</summary>
        static void Send<T>(GameObject go, Action<T> call)
        {
            foreach (T h in go.GetComponents<T>())
                if (((Behaviour)(object)h).isActiveAndEnabled)
                {
                    try { call(h); }
                    catch (Exception e) { Debug.LogException(e); }
                }
        }

        /// <summary>Not a Unity member: a press at a screen position held for one frame, as the host's press command gives it.</summary>
        public static void Press(GameObject go, Vector2 position)
        {
            PointerEventData data = new PointerEventData { pointerPress = go };
            Input.pointer = position;
            Input.pressFrame = Time.frameCount + 1;
            pointerDown = true;
            try
            {
                Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                Engine.Frame();
                Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            }
            finally { pointerDown = false; }
        }
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
    }
    /// <summary>Headless there are no project settings, so only the built-in "Default" layer exists: every name has its value 0.</summary>
    public struct SortingLayer
    {
        public static int GetLayerValueFromName(string name) { return 0; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;
        public Color color { get { return m_Color; } set { m_Color = value; } }
        /// <summary>
        /// With none set, a new Material is made and kept, while Unity returns the shared default
        /// material instead.
        /// </summary>
        public virtual Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Does nothing here, while Unity's Image resizes to its sprite.
        /// </summary>
        public virtual void SetNativeSize() { }
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Font m_Font;
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        /// <summary>
        /// Estimated as one fontSize per character, while Unity measures the font's glyphs.
        /// </summary>
        public float preferredWidth { get { return m_Text.Length * fontSize; } }
        /// <summary>
        /// Counts only explicit line breaks, not wrapping, unlike Unity's measured height.
        /// </summary>
        public float preferredHeight { get { return fontSize * (1 + m_Text.Count(c => c == '\n')); } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        /// <summary>
        /// Reads and writes the same field as sprite, while in Unity the override is kept apart and
        /// setting it leaves sprite unchanged.
        /// </summary>
        public Sprite overrideSprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public bool IsInteractable() { return m_Interactable && isActiveAndEnabled; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group
        {
            get { return m_Group; }
            set { if (m_Group != null) m_Group.toggles.Remove(this); m_Group = value; if (value != null) { value.toggles.Add(this); if (m_IsOn) value.NotifyToggleOn(this); } }
        }
        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }

        void Awake() { if (m_Group != null && !m_Group.toggles.Contains(this)) m_Group.toggles.Add(this); }
        internal void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            if (!value && m_Group != null && !m_Group.allowSwitchOff && m_Group.toggles.Count(t => t.m_IsOn && t != this) == 0 && m_Group.toggles.Contains(this)) { if (notify) onValueChanged.Invoke(true); return; }
            m_IsOn = value;
            // Shows or hides the graphic's object, while Unity fades the graphic's alpha and
            // leaves it active.
            if (graphic != null) graphic.gameObject.SetActive(value);
            if (value && m_Group != null) m_Group.NotifyToggleOn(this);
            if (notify) onValueChanged.Invoke(value);
        }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void NotifyToggleOn(Toggle on)
        {
            foreach (Toggle t in toggles.ToArray())
                if (t != on && t.isOn) { bool keep = allowSwitchOff; allowSwitchOff = true; t.Set(false, true); allowSwitchOff = keep; }
        }
        public void SetAllTogglesOff() { bool keep = allowSwitchOff; allowSwitchOff = true; foreach (Toggle t in toggles.ToArray()) t.Set(false, true); allowSwitchOff = keep; }
        public bool AnyTogglesOn() { return toggles.Any(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn); }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        /// <summary>
        /// Changing the range does not re-clamp value here, unlike Unity.
        /// </summary>
        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get { return m_Value; }
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [SerializeField] string m_Text = "";
        public Text textComponent;
        public int characterLimit { get; set; }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == m_Text) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        /// <summary>
        /// Kept apart from the two axis values, while in Unity it reads and writes them as one
        /// pair.
        /// </summary>
        public Vector2 normalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; } = 1f;
        public float horizontalNormalizedPosition { get; set; }
    }

    public class LayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
        public TextAnchor childAlignment { get; set; }
    }
    public class GraphicRaycaster : Behaviour
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public BlockingObjects blockingObjects { get; set; }
        public bool ignoreReversedGraphics { get; set; } = true;
    }
    public class Mask : UIBehaviour { }
    public class Shadow : UIBehaviour { }
    public class Outline : Shadow { }
}
