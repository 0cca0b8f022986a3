// Stand-in for Unity's UnityEngine.UI.InputField: called members only. The text is set by code or by the Player's
// `type` command (activate, set the text, deactivate); the events are raised as the engine raises them.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler, IUpdateSelectedHandler
    {
        public enum ContentType
        {
            Standard = 0,
            Autocorrected = 1,
            IntegerNumber = 2,
            DecimalNumber = 3,
            Alphanumeric = 4,
            Name = 5,
            EmailAddress = 6,
            Password = 7,
            Pin = 8,
            Custom = 9
        }

        public enum InputType
        {
            Standard = 0,
            AutoCorrect = 1,
            Password = 2
        }

        public enum CharacterValidation
        {
            None = 0,
            Integer = 1,
            Decimal = 2,
            Alphanumeric = 3,
            Name = 4,
            EmailAddress = 5
        }

        public enum LineType
        {
            SingleLine = 0,
            MultiLineSubmit = 1,
            MultiLineNewline = 2
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        protected Text m_TextComponent;
        [SerializeField]
        protected Graphic m_Placeholder;
        [SerializeField]
        private ContentType m_ContentType = ContentType.Standard;
        [SerializeField]
        private InputType m_InputType = InputType.Standard;
        [SerializeField]
        private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField]
        private LineType m_LineType = LineType.SingleLine;
        [SerializeField]
        private TouchScreenKeyboardType m_KeyboardType = TouchScreenKeyboardType.Default;
        [SerializeField]
        private int m_CharacterLimit;
        [SerializeField]
        private bool m_ReadOnly;
        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField]
        protected string m_Text = "";
        [SerializeField]
        private char m_AsteriskChar = '*';
        [SerializeField]
        private Color m_CaretColor = Color.black;
        [SerializeField]
        private Color m_SelectionColor = new Color(0.66f, 0.8f, 1f, 0.75f);

        private OnValidateInput mOnValidateInput;
        private bool mFocused;
        private int mCaret;

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        /// <summary>
        /// Unlike Unity, whose setter also drops characters that fail characterValidation or
        /// onValidateInput (and line breaks on a single line), this stub only cuts the text to
        /// characterLimit.
        /// </summary>
        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        private void SetText(string value, bool sendCallback)
        {
            string v = value ?? "";
            if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit)
            {
                v = v.Substring(0, m_CharacterLimit);
            }
            if (m_Text == v)
            {
                return;
            }
            m_Text = v;
            mCaret = Math.Min(mCaret, v.Length);
            UpdateLabel();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_ContentType == ContentType.Password || m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            }
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            }
        }

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; UpdateLabel(); } }
        public InputType inputType { get { return m_InputType; } set { m_InputType = value; } }
        public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public TouchScreenKeyboardType keyboardType { get { return m_KeyboardType; } set { m_KeyboardType = value; } }
        public bool multiLine { get { return m_LineType != LineType.SingleLine; } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; } }
        public Color caretColor { get { return m_CaretColor; } set { m_CaretColor = value; } }
        public Color selectionColor { get { return m_SelectionColor; } set { m_SelectionColor = value; } }
        public bool isFocused { get { return mFocused; } }
        public bool shouldHideMobileInput { get; set; }
        public int caretBlinkRate { get; set; }
        public int caretWidth { get; set; }
        /// <summary>
        /// Always false in this stub; in Unity it turns true when editing is cancelled, as with
        /// Escape.
        /// </summary>
        public bool wasCanceled { get { return false; } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                SetText(m_Text, true);
            }
        }

        public int caretPosition
        {
            get { return mCaret; }
            set { mCaret = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        /// <summary>
        /// Both selection ends read and write the one caret, so no selection range can be held,
        /// unlike Unity, which keeps anchor and focus apart.
        /// </summary>
        public int selectionAnchorPosition { get { return mCaret; } set { caretPosition = value; } }
        public int selectionFocusPosition { get { return mCaret; } set { caretPosition = value; } }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public OnChangeEvent onValueChange
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public OnValidateInput onValidateInput
        {
            get { return mOnValidateInput; }
            set { mOnValidateInput = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            mFocused = false;
            base.OnDisable();
        }

        /// <summary>
        /// Focus is taken at once here, while Unity defers activation to its next update.
        /// </summary>
        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                mFocused = true;
            }
        }

        public void DeactivateInputField()
        {
            if (!mFocused)
            {
                return;
            }
            mFocused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>
        /// The shift argument is ignored: the caret moves but no selection is extended as in Unity.
        /// </summary>
        public void MoveTextEnd(bool shift)
        {
            mCaret = m_Text.Length;
        }

        public void MoveTextStart(bool shift)
        {
            mCaret = 0;
        }

        public void ForceLabelUpdate()
        {
            UpdateLabel();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                ActivateInputField();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            DeactivateInputField();
        }

        /// <summary>
        /// Empty in this stub; Unity reads and applies keyboard input here while the field is
        /// focused.
        /// </summary>
        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }
    }
}

namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7
    }
}
