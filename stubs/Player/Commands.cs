// Stand-in for the player's hands on the screen: typed commands acting on the running scene, as Unity's EventSystem
// would pass a tap or typing to the UI. Run(line) executes one command between frames and returns what it prints.
//   click <name or path>   pointer down, up and click on the active object (topmost of that name)
//   type <name> <text>     types text into the InputField of that object and ends the edit
//   key <KeyCode>          presses a key for the next frame (e.g. Escape)
//   tree                   the UI tree under UIRoot: indented names, [active]/[inactive], texts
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
                    case "type":
                        return Type(rest);
                    case "key":
                        return Key(rest);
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
                        return "commands: click <name or path> | type <name> <text> | key <KeyCode> | tree | show <name or path> | frames <n> | quit";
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
        // which is the one drawn on top.
        public static GameObject FindActive(string nameOrPath)
        {
            string[] parts = nameOrPath.Trim('/').Split('/');
            GameObject found = null;
            foreach (GameObject root in SceneRoots())
            {
                Walk(root, parts, ref found);
            }
            return found;
        }

        private static IEnumerable<GameObject> SceneRoots()
        {
            return UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
        }

        private static void Walk(GameObject go, string[] parts, ref GameObject found)
        {
            if (!go.activeSelf)
            {
                return;
            }
            if (Matches(go.transform, parts))
            {
                found = go;
            }
            foreach (Transform c in go.transform)
            {
                Walk(c.gameObject, parts, ref found);
            }
        }

        private static bool Matches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.name != parts[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return true;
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
            GameObject go = FindActive(target);
            if (go == null)
            {
                return "no active object " + target;
            }
            RectTransform rt = go.transform as RectTransform;
            Vector3 center = rt == null ? go.transform.position : rt.TransformPoint(rt.rect.center);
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

        public static string Tree()
        {
            GameObject root = GameObject.Find(Scene.RootName);
            if (root == null)
            {
                return "no " + Scene.RootName;
            }
            StringBuilder sb = new StringBuilder();
            Print(root.transform, 0, sb);
            return sb.ToString().TrimEnd('\n');
        }

        private static void Print(Transform t, int depth, StringBuilder sb)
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
            sb.Append('\n');
            foreach (Transform c in t)
            {
                Print(c, depth + 1, sb);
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
