// Stand-in for the player's hands on the screen: typed commands acting on the running scene, as Unity's EventSystem
// would pass a tap or typing to the UI. Run(line) executes one command between frames and returns what it prints.
//   click <name or path>   pointer down, up and click on the active object (topmost of that name; Name#k the k-th of
//                          that name as tree numbers them; a catcher's name as the game gave it also reaches it), at
//                          the middle of its part on the screen (the map's ground: the place in the screen's middle)
//   click <name> <words>   the same tap on those words of the object's text (e.g. a link in a mail)
//   type <name> <text>     types text into the InputField of that object and ends the edit
//   scroll <name> <0..1>   drags a ScrollRect or Scrollbar to that position (vertical: 0 the end, 1 the top), or a
//                          Slider's handle (0 its minimum, 1 its maximum)
//   key <KeyCode>          presses a key for the next frame (e.g. Escape)
//   tree                   the UI tree under UIRoot: indented names, [active]/[inactive], texts, #k and catcher names
//   show <name or path>    the active object's local position and scale, and its CanvasGroup's alpha if it has one
//   frames <n>             runs n frames at once
//   quit                   asks the application to quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Commands
    {
        public static string Run(string line)
        {
            string l = (line ?? "").Trim();
            if (l.Length == 0)
            {
                return "";
            }
            int space = l.IndexOf(' ');
            string cmd = (space < 0 ? l : l.Substring(0, space)).ToLowerInvariant();
            string rest = space < 0 ? "" : l.Substring(space + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "click":
                        return Click(rest);
                    case "press":
                        return Press(rest);
                    case "type":
                        return Type(rest);
                    case "key":
                        return Key(rest);
                    case "scroll":
                        return Scroll(rest);
                    case "tree":
                        return Tree();
                    case "show":
                        return Show(rest);
                    case "frames":
                        return Frames(rest);
                    case "quit":
                    case "exit":
                        Application.Quit();
                        return "quitting";
                    case "help":
                        return "commands: click <name or path> [words] | press <name or path> | type <name> <text> | scroll <name> <0..1> | key <KeyCode> | tree | show <name or path> | frames <n> | quit";
                    default:
                        return "unknown command: " + cmd + " (try help)";
                }
            }
            catch (Exception e)
            {
                return "error: " + e;
            }
        }

        // ---------------------------------------------------------------- finding

        // The active object named so (or whose path ends with the given a/b/c); of several, the last in tree order,
        // which is the one drawn on top. A part matches an object of that name or whose catcher the game named so
        // (UIEventCatcher.ElementName); "Name#k" is the k-th (from 1) of the objects matching Name in tree order, active
        // or not, as tree numbers them ("List/Name#k": the k-th of those matching List/Name, e.g. a list's k-th row).
        public static GameObject FindActive(string nameOrPath)
        {
            string[] parts = nameOrPath.Trim('/').Split('/');
            GameObject[] chosen = new GameObject[parts.Length];
            List<GameObject> all = null;
            for (int i = 0; i < parts.Length; i++)
            {
                int k;
                int hash = parts[i].LastIndexOf('#');
                if (hash > 0 && int.TryParse(parts[i].Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out k))
                {
                    parts[i] = parts[i].Substring(0, hash);
                    int last = i;
                    List<GameObject> same = (all = all ?? AllObjects()).FindAll(go => Matches(go.transform, parts, chosen, last));
                    if (k < 1 || k > same.Count)
                    {
                        return null;
                    }
                    chosen[i] = same[k - 1];
                }
            }
            GameObject found = null;
            foreach (GameObject root in SceneRoots())
            {
                Walk(root, parts, chosen, ref found);
            }
            return found;
        }

        private static IEnumerable<GameObject> SceneRoots()
        {
            return UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
        }

        private static void Walk(GameObject go, string[] parts, GameObject[] chosen, ref GameObject found)
        {
            if (!go.activeSelf)
            {
                return;
            }
            if (Matches(go.transform, parts, chosen, parts.Length - 1))
            {
                found = go;
            }
            foreach (Transform c in go.transform)
            {
                Walk(c.gameObject, parts, chosen, ref found);
            }
        }

        // Whether t is the object of parts[0..last] (its path ends with them).
        private static bool Matches(Transform t, string[] parts, GameObject[] chosen, int last)
        {
            for (int i = last; i >= 0; i--)
            {
                if (t == null || (chosen[i] != null ? chosen[i] != t.gameObject : !Named(t.gameObject, parts[i])))
                {
                    return false;
                }
                t = t.parent;
            }
            return true;
        }

        // Named so, or carrying a catcher the game named so.
        private static bool Named(GameObject go, string name)
        {
            return go.name == name || ElementName(go) == name;
        }

        // The name the game gave the object's catcher (UIVisualElement.ElementName) where it is not the object's own.
        private static System.Reflection.PropertyInfo sElementName;

        private static string ElementName(GameObject go)
        {
            Type element = Scene.GameType("UIVisualElement");
            if (element == null)
            {
                return null;
            }
            sElementName = sElementName ?? element.GetProperty("ElementName");
            foreach (Component c in go.GetComponents<Component>())
            {
                if (element.IsInstanceOfType(c))
                {
                    string name = (string)sElementName.GetValue(c);
                    if (name != go.name)
                    {
                        return name;
                    }
                }
            }
            return null;
        }

        // Every object of the scene in tree order, active or not.
        private static List<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in SceneRoots())
            {
                AddAll(root.transform, all);
            }
            return all;
        }

        private static void AddAll(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t)
            {
                AddAll(c, all);
            }
        }

        private static string PathOf(Transform t)
        {
            string p = t.name;
            for (Transform q = t.parent; q != null; q = q.parent)
            {
                p = q.name + "/" + p;
            }
            return p;
        }

        // ---------------------------------------------------------------- commands

        // As the EventSystem does for a tap: down to the first handler up the hierarchy, up to the pressed object,
        // click when the pressed object is also the click handler.
        private static string Click(string target)
        {
            if (target.Length == 0)
            {
                return "usage: click <name or path>";
            }
            int space = target.IndexOf(' ');
            string words = space < 0 ? null : target.Substring(space + 1);
            target = space < 0 ? target : target.Substring(0, space);
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            // drawn before the tap, as each frame's canvas update draws it
            foreach (Graphic g in go.GetComponents<Graphic>())
            {
                g.Rebuild(CanvasUpdate.PreRender);
            }
            RectTransform rt = go.transform as RectTransform;
            Vector3 center = rt == null ? go.transform.position : rt.TransformPoint(rt.rect.center);
            if (rt != null)
            {
                // the finger taps the middle of the object's part on the screen (the overlay canvas, centred on the origin)
                Vector3[] corners = new Vector3[4];
                rt.GetWorldCorners(corners);
                float xMin = Mathf.Max(corners[0].x, -Screen.width / 2f), xMax = Mathf.Min(corners[2].x, Screen.width / 2f);
                float yMin = Mathf.Max(corners[0].y, -Screen.height / 2f), yMax = Mathf.Min(corners[2].y, Screen.height / 2f);
                if (xMin < xMax && yMin < yMax)
                {
                    center = new Vector3((xMin + xMax) / 2f, (yMin + yMax) / 2f, center.z);
                }
            }
            if (words != null)
            {
                Text text = go.GetComponent<Text>();
                int at = text == null ? -1 : text.text.IndexOf(words, StringComparison.Ordinal);
                if (at < 0)
                {
                    return "no words \"" + words + "\" in the text of " + PathOf(go.transform);
                }
                IList<UICharInfo> chars = text.cachedTextGenerator.characters;
                UICharInfo first = chars[at], last = chars[at + words.Length - 1];
                center = rt.TransformPoint(new Vector3((first.cursorPos.x + last.cursorPos.x + last.charWidth) / 2f, first.cursorPos.y - text.fontSize / 2f));
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.button = PointerEventData.InputButton.Left;
            data.position = new Vector2(center.x, center.y);
            data.pressPosition = data.position;
            data.clickCount = 1;
            data.clickTime = Time.unscaledTime;
            data.eligibleForClick = true;
            data.rawPointerPress = go;
            data.pointerEnter = go;

            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (pressed == null)
            {
                pressed = clickHandler;
            }
            data.pointerPress = pressed;
            ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            bool clicked = false;
            if (pressed != null && pressed == clickHandler)
            {
                clicked = ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
            }
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            if (pressed == null)
            {
                return "clicked " + PathOf(go.transform) + " (nothing handles it)";
            }
            return "clicked " + PathOf(go.transform) + (clicked ? "" : " (pressed " + pressed.name + ", no click)");
        }

        private static string Type(string rest)
        {
            int space = rest.IndexOf(' ');
            string target = space < 0 ? rest : rest.Substring(0, space);
            string text = space < 0 ? "" : rest.Substring(space + 1);
            if (target.Length == 0)
            {
                return "usage: type <name> <text>";
            }
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            InputField field = Peek<InputField>(go);
            if (field == null)
            {
                InputField[] inner = go.GetComponentsInChildren<InputField>();
                field = inner.Length > 0 ? inner[0] : null;
            }
            if (field == null)
            {
                return "no InputField on " + PathOf(go.transform);
            }
            if (!field.IsInteractable())
            {
                return "InputField " + PathOf(field.transform) + " is not interactable";
            }
            field.ActivateInputField();
            string result = "";
            foreach (char c in text)
            {
                char added = field.onValidateInput != null ? field.onValidateInput(result, result.Length, c) : c;
                if (added != 0)
                {
                    result += added;
                }
            }
            field.text = result;
            field.DeactivateInputField();
            return "typed into " + PathOf(field.transform) + ": " + field.text;
        }

        // As a drag would: the drag begins on the object, moves its ScrollRect's content (and, as the ScrollRect does,
        // the bar along its axis), its Scrollbar's or its Slider's handle to the position, and ends; the game's handlers of
        // onValueChanged run.
        private static string Scroll(string rest)
        {
            int space = rest.LastIndexOf(' ');
            float position;
            if (space < 0 || !float.TryParse(rest.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out position)
                || position < 0f || position > 1f)
            {
                return "usage: scroll <name> <0..1>";
            }
            string target = rest.Substring(0, space).Trim();
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            ScrollRect scrollRect = Peek<ScrollRect>(go);
            Scrollbar bar = Peek<Scrollbar>(go);
            Slider slider = Peek<Slider>(go);
            if (scrollRect == null && bar == null && slider == null)
            {
                return "no ScrollRect, Scrollbar or Slider on " + PathOf(go.transform);
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(go, data, ExecuteEvents.initializePotentialDrag);
            ExecuteEvents.Execute(go, data, ExecuteEvents.beginDragHandler);
            if (scrollRect != null)
            {
                bool vertical = scrollRect.vertical || !scrollRect.horizontal;
                if (vertical)
                {
                    scrollRect.verticalNormalizedPosition = position;
                }
                else
                {
                    scrollRect.horizontalNormalizedPosition = position;
                }
                bar = vertical ? scrollRect.verticalScrollbar : scrollRect.horizontalScrollbar;
            }
            if (bar != null)
            {
                bar.value = position;
            }
            if (slider != null)
            {
                ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
                slider.normalizedValue = position;
            }
            ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
            return "scrolled " + PathOf(go.transform) + " to " + position.ToString("0.###", CultureInfo.InvariantCulture)
                + (slider != null ? " (value " + slider.value.ToString("0.###", CultureInfo.InvariantCulture) + ")" : "");
        }

        private static string Key(string rest)
        {
            KeyCode key;
            if (!Enum.TryParse(rest, true, out key))
            {
                return "unknown key " + rest;
            }
            Input.PressKey(key);
            return "pressed " + key;
        }

        // What tweens move: local position, local scale, the CanvasGroup's alpha.
        private static string Show(string target)
        {
            if (target.Length == 0)
            {
                return "usage: show <name or path>";
            }
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            Transform t = go.transform;
            string shown = PathOf(t) + " (frame " + Time.frameCount + "): localPosition " + Format(t.localPosition)
                + " localScale " + Format(t.localScale);
            CanvasGroup group = Peek<CanvasGroup>(go);
            if (group != null)
            {
                shown += " alpha " + group.alpha.ToString("0.###", CultureInfo.InvariantCulture);
            }
            return shown;
        }

        private static string Format(Vector3 v)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
        }

        // A finger put on the object, held for a frame and lifted, with no click: what a view reads from its down and up
        // (GENERAL_PROMOTE's goods rows use a goods while pressed).
        private static string Press(string target)
        {
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.button = PointerEventData.InputButton.Left;
            data.rawPointerPress = go;
            data.pointerEnter = go;
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
            {
                return "pressed " + PathOf(go.transform) + " (nothing handles it)";
            }
            data.pointerPress = pressed;
            Engine.Step();
            ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            return "pressed " + PathOf(go.transform);
        }

        private static string Frames(string rest)
        {
            int n;
            if (!int.TryParse(rest, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || n < 0)
            {
                return "usage: frames <n>";
            }
            for (int i = 0; i < n && !Engine.QuitRequested; i++)
            {
                Engine.Step();
            }
            return "ran " + n + " frames (frame " + Time.frameCount + ")";
        }

        // The UI tree; after an object's states what to type for it where its name alone is not enough: "#k" where
        // several objects match its name (Name#k), "catcher=E" where the game named its catcher otherwise (E, or E#k).
        public static string Tree()
        {
            GameObject root = GameObject.Find(Scene.RootName);
            if (root == null)
            {
                return "no " + Scene.RootName;
            }
            Dictionary<string, int> counts = new Dictionary<string, int>();
            Dictionary<GameObject, string> elements = new Dictionary<GameObject, string>();
            Dictionary<string, int> ordinals = new Dictionary<string, int>();
            foreach (GameObject go in AllObjects())
            {
                string element = ElementName(go);
                elements[go] = element;
                foreach (string name in element == null ? new[] { go.name } : new[] { go.name, element })
                {
                    int n;
                    counts.TryGetValue(name, out n);
                    counts[name] = ++n;
                    ordinals[go.GetInstanceID() + "/" + name] = n;
                }
            }
            StringBuilder sb = new StringBuilder();
            Print(root.transform, 0, sb, counts, elements, ordinals);
            return sb.ToString().TrimEnd('\n');
        }

        private static void Print(Transform t, int depth, StringBuilder sb, Dictionary<string, int> counts,
            Dictionary<GameObject, string> elements, Dictionary<string, int> ordinals)
        {
            GameObject go = t.gameObject;
            sb.Append(' ', depth * 2).Append(go.name).Append(go.activeSelf ? " [active]" : " [inactive]");
            Text text = Peek<Text>(go);
            if (text != null)
            {
                sb.Append(" \"").Append(Escape(text.text)).Append('"');
            }
            InputField input = Peek<InputField>(go);
            if (input != null)
            {
                sb.Append(" input=\"").Append(Escape(input.text)).Append('"');
            }
            Toggle toggle = Peek<Toggle>(go);
            if (toggle != null)
            {
                sb.Append(toggle.isOn ? " (on)" : " (off)");
            }
            Selectable selectable = Peek<Selectable>(go);
            if (selectable != null && !selectable.interactable)
            {
                sb.Append(" (not interactable)");
            }
            if (counts[go.name] > 1)
            {
                sb.Append(" #").Append(ordinals[go.GetInstanceID() + "/" + go.name]);
            }
            string element;
            if (elements.TryGetValue(go, out element) && element != null)
            {
                sb.Append(" catcher=").Append(element);
                if (counts[element] > 1)
                {
                    sb.Append('#').Append(ordinals[go.GetInstanceID() + "/" + element]);
                }
            }
            sb.Append('\n');
            foreach (Transform c in t)
            {
                Print(c, depth + 1, sb, counts, elements, ordinals);
            }
        }

        // The component if the object has one (GetComponent would make one on a placeholder).
        private static T Peek<T>(GameObject go) where T : Component
        {
            T[] all = go.GetComponents<T>();
            return all.Length > 0 ? all[0] : null;
        }

        private static string Escape(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"");
        }
    }
}
