// Stands in for the Unity player: its screen and touch, as lines on stdin (tree, click, tap, type, frames, wait, key, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static class Commands
    {
        const int default_wait_frames = 9000;

        /// Runs one command line; false when the player is to stop.
        public static bool Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return true;
            string cmd = line, rest = "";
            int sp = line.IndexOf(' ');
            if (sp > 0)
            {
                cmd = line.Substring(0, sp);
                rest = line.Substring(sp + 1).Trim();
            }
            try
            {
                switch (cmd)
                {
                    case "tree": PrintTree(); break;
                    case "click": Click(rest); break;
                    case "tap": Tap(rest); break;
                    case "type":
                    {
                        int s = rest.IndexOf(' ');
                        TypeInto(s < 0 ? rest : rest.Substring(0, s), s < 0 ? "" : rest.Substring(s + 1));
                        break;
                    }
                    case "frames":
                    {
                        int n = rest.Length == 0 ? 1 : int.Parse(rest);
                        for (int i = 0; i < n && !StandInLoop.quit_requested; i++)
                            Program.Frame();
                        Say("frames: {0} run, now at frame {1}", n, Program.frame_count);
                        break;
                    }
                    case "wait": Wait(rest); break;
                    case "key": Key(rest); break;
                    case "focus": StandInLoop.Focus(rest != "0" && rest != "off"); break;
                    case "pause": StandInLoop.Pause(rest != "0" && rest != "off"); break;
                    case "quit":
                        Say("quit");
                        return false;
                    default:
                        Say("unknown command: {0} (tree, click X, tap X, type X TEXT, frames N, wait TEXT [N], key NAME, focus 0|1, pause 0|1, quit)", cmd);
                        break;
                }
            }
            catch (Exception e)
            {
                Say("{0}: error: {1}", cmd, e);
            }
            return !StandInLoop.quit_requested;
        }

        static void Say(string fmt, params object[] args)
        {
            Console.WriteLine(fmt, args);
            Console.Out.Flush();
        }

        // ---- the active tree ----

        struct Node
        {
            public GameObject go;
            public string path;
            public int depth;
        }

        static List<Node> ActiveNodes()
        {
            var list = new List<Node>();
            foreach (GameObject root in StandInLoop.Roots())
                Walk(root, root.name, 0, list);
            return list;
        }

        static void Walk(GameObject go, string path, int depth, List<Node> list)
        {
            if (go == null || !go.activeSelf)
                return;
            list.Add(new Node { go = go, path = path, depth = depth });
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject child = t.GetChild(i).gameObject;
                Walk(child, path + "/" + child.name, depth + 1, list);
            }
        }

        /// The texts an object shows: its Text, its InputField's value.
        static IEnumerable<string> Shown(GameObject go)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                Text text = c as Text;
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                    yield return text.text;
                InputField input = c as InputField;
                if (input != null && !string.IsNullOrEmpty(input.text))
                    yield return input.text;
            }
        }

        static IEnumerable<string> GuiDrawn()
        {
            IEnumerable drawn = GUI.standin_drawn;
            if (drawn == null)
                yield break;
            foreach (object o in drawn)
                if (o != null)
                    yield return o.ToString();
        }

        static string OneLine(string s)
        {
            return s.Replace("\r", "").Replace("\n", "\\n");
        }

        static void PrintTree()
        {
            var sb = new StringBuilder();
            sb.AppendLine("tree: frame " + Program.frame_count);
            foreach (Node n in ActiveNodes())
            {
                sb.Append(' ', 2 * n.depth + 2).Append(n.go.name);
                bool clickable = false;
                foreach (Component c in n.go.GetComponents<Component>())
                {
                    if (c is Text && ((Text)c).enabled)
                        sb.Append(" \"").Append(OneLine(((Text)c).text ?? "")).Append('"');
                    else if (c is InputField)
                        sb.Append(" input=\"").Append(OneLine(((InputField)c).text ?? "")).Append('"');
                    if (c is IPointerClickHandler || c is IPointerDownHandler)
                        clickable = true;
                }
                if (clickable)
                    sb.Append(" [click]");
                sb.AppendLine();
            }
            bool first = true;
            foreach (string d in GuiDrawn())
            {
                if (first)
                    sb.AppendLine("  OnGUI:");
                first = false;
                sb.Append("    ").AppendLine(OneLine(d));
            }
            sb.Append("end tree");
            Say("{0}", sb.ToString());
        }

        /// An active object by name or by a/b/c path (the end of its path from a root); else one whose shown text is
        /// exactly that (a button's label: the click then goes up to the button).
        static GameObject Find(string target, out string path)
        {
            List<Node> nodes = ActiveNodes();
            var hits = nodes.FindAll(n => target.Contains("/")
                ? n.path == target || n.path.EndsWith("/" + target)
                : n.go.name == target);
            if (hits.Count == 0)
                hits = nodes.FindAll(n => new List<string>(Shown(n.go)).Exists(s => s.Trim() == target));
            path = null;
            if (hits.Count == 0)
                return null;
            path = hits[0].path;
            if (hits.Count > 1)
                Say("({0} objects match '{1}'; using {2})", hits.Count, target, path);
            return hits[0].go;
        }

        // ---- touch ----

        static void Click(string target)
        {
            string path;
            GameObject go = Find(target, out path);
            if (go != null)
            {
                // a tap on it, in the input module's order: down up the hierarchy, up on the pressed one, click
                var data = new PointerEventData(EventSystem.current)
                {
                    eligibleForClick = true, pointerEnter = go, rawPointerPress = go,
                    clickCount = 1, clickTime = Time.unscaledTime,
                };
                GameObject down = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
                GameObject clicked = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
                data.pointerPress = down ?? clicked;
                if (data.pointerPress != null)
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                if (clicked != null)
                    ExecuteEvents.Execute(clicked, data, ExecuteEvents.pointerClickHandler);
                Say("click: {0} -> {1}", path, clicked != null ? clicked.name : down != null ? down.name + " (down/up only)" : "no handler");
                return;
            }
            // an OnGUI button: recorded as "button: TEXT"; the exact text first, else the first that contains it
            string button = null;
            foreach (string d in GuiDrawn())
            {
                if (!d.StartsWith("button: "))
                    continue;
                string t = d.Substring("button: ".Length);
                if (t == target) { button = t; break; }
                if (button == null && t.Contains(target)) button = t;
            }
            if (button != null)
            {
                // the button answers true during the next OnGUI pass
                GUI.standin_click_text = button;
                Program.Frame();
                bool done = GUI.standin_click_text == null;
                GUI.standin_click_text = null;
                Say("click: OnGUI button '{0}'{1}", button, done ? "" : " (not drawn again: no click)");
                return;
            }
            Say("click: nothing shown as '{0}'", target);
        }

        /// A finger on the screen where the object X shows (the middle of its colliders, else its position, through the
        /// main camera): pressed for a frame and lifted, through the event system's input module, so the game's own
        /// input code picks what was tapped (the UI under the finger, and what that hands the point on to).
        static void Tap(string target)
        {
            string path;
            GameObject go = Find(target, out path);
            Camera cam = Camera.main;
            var module = EventSystem.current != null ? EventSystem.current.currentInputModule as PointerInputModule : null;
            if (go == null || cam == null || module == null)
            {
                Say("tap: {0}", go == null ? "nothing shown as '" + target + "'" : cam == null ? "no main camera" : "no pointer input module");
                return;
            }
            Vector3 world = go.transform.position;
            Collider[] colliders = go.GetComponentsInChildren<Collider>();
            if (colliders.Length > 0)
            {
                Bounds b = colliders[0].bounds;
                foreach (Collider c in colliders)
                    b.Encapsulate(c.bounds);
                world = b.center;
            }
            Vector3 screen = cam.WorldToScreenPoint(world);
            if (screen.z <= 0f || screen.x < 0f || screen.x > Screen.width || screen.y < 0f || screen.y > Screen.height)
            {
                Say("tap: {0} is off the screen (screen point {1})", path, screen);
                return;
            }
            var pos = new Vector2(screen.x, screen.y);
            var data = new PointerEventData(EventSystem.current) { pointerId = PointerInputModule.kMouseLeftId };
            Input.mousePosition = new Vector3(pos.x, pos.y, 0f);
            Input.StandInMouseButton(0, true);
            module.ProcessPress(data, pos);
            GameObject pressed = data.pointerPress;
            Program.Frame();
            Input.StandInMouseButton(0, false);
            module.ProcessRelease(data, pos);
            Program.Frame();
            Say("tap: {0} at screen ({1:0}, {2:0}) -> {3}", path, pos.x, pos.y, pressed != null ? pressed.name : "no handler");
        }

        /// A device key (a KeyCode name, e.g. Escape for the back key) pressed for one frame and lifted.
        static void Key(string name)
        {
            var key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
            Input.StandInPress(key);
            Program.Frame();
            Input.StandInRelease(key);
            Program.Frame();
            Say("key: {0}", key);
        }

        static void TypeInto(string target, string text)
        {
            string path;
            GameObject go = Find(target, out path);
            InputField input = go == null ? null : go.GetComponent<InputField>() ?? go.GetComponentInChildren<InputField>();
            if (input == null)
            {
                Say("type: no input field '{0}'", target);
                return;
            }
            input.text = text;
            input.onEndEdit.Invoke(text);
            Say("type: {0} = \"{1}\"", path, text);
        }

        // ---- time ----

        static bool IsShown(string text)
        {
            foreach (Node n in ActiveNodes())
            {
                if (n.go.name.Contains(text))
                    return true;
                foreach (string s in Shown(n.go))
                    if (s.Contains(text))
                        return true;
            }
            foreach (string d in GuiDrawn())
                if (d.Contains(text))
                    return true;
            return false;
        }

        static void Wait(string rest)
        {
            int max = default_wait_frames;
            string text = rest;
            int sp = rest.LastIndexOf(' ');
            int n;
            if (sp > 0 && int.TryParse(rest.Substring(sp + 1), out n))
            {
                max = n;
                text = rest.Substring(0, sp);
            }
            for (int i = 0; ; i++)
            {
                if (IsShown(text))
                {
                    Say("wait: '{0}' shown after {1} frames", text, i);
                    return;
                }
                if (i >= max || StandInLoop.quit_requested)
                {
                    Say("wait: '{0}' not shown after {1} frames", text, i);
                    return;
                }
                Program.Frame();
            }
        }
    }
}
