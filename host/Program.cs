// The start: loads gameSwitch, steps frames on the engine's simulated clock, and takes the user's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        const string Help = "commands: tap <path> | type <path> <text> | wait <seconds> | show | pause | resume | quit";

        public static int Main(string[] args)
        {
            Scenes.LoadFirst();
            // The boot: bundles, texts, tables and login in gameSwitch, then the scene it goes on to.
            EngineLoop.RunUntil(() => Application.loadedLevelName != "" && Application.loadedLevelName != Scenes.First, 60f);
            EngineLoop.Run(2f);
            Console.WriteLine("Scene " + Application.loadedLevelName + ". " + Help);
            string line, scene = Application.loadedLevelName;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                string arg = parts.Length > 1 ? parts[1].Trim() : "";
                switch (parts[0])
                {
                    case "quit": return 0;
                    case "show": Console.Write(Show()); break;
                    case "pause": EngineLoop.ApplicationPause(true); break;
                    case "resume": EngineLoop.ApplicationPause(false); EngineLoop.Run(1f); break;
                    case "wait":
                        if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s)) EngineLoop.Run(s);
                        else Console.WriteLine("wait <seconds>");
                        break;
                    case "tap":
                        if (Tap(arg)) EngineLoop.Run(1f);
                        else Console.WriteLine("no active object at " + arg);
                        break;
                    case "type":
                        int space = arg.IndexOf(' ');
                        if (space > 0 && Type(arg.Substring(0, space), arg.Substring(space + 1))) EngineLoop.Run(1f);
                        else Console.WriteLine("type <path> <text>: no active input field at " + (space > 0 ? arg.Substring(0, space) : arg));
                        break;
                    default: Console.WriteLine(Help); break;
                }
                if (scene != Application.loadedLevelName) Console.WriteLine("Scene " + (scene = Application.loadedLevelName));
            }
            return 0;
        }

        // The active object at a typed path: an object's name (as GameObject.Find takes it), then its children's. A segment
        // "name[n]" is the n-th active one of that name, counting from 1; "name" alone is the first.
        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            var (first, n) = Segment(parts[0]);
            var candidates = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == first).ToList();
            if (n > 0) candidates = candidates.Skip(n - 1).Take(1).ToList();
            foreach (var start in candidates)
            {
                var t = start;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    var (name, k) = Segment(parts[i]);
                    t = Children(t).Where(c => c.name == name).Skip(Math.Max(k, 1) - 1).FirstOrDefault();
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // "name[n]": the name and n (0 when the segment has no index).
        static (string name, int n) Segment(string s)
        {
            int open = s.LastIndexOf('[');
            if (open > 0 && s.EndsWith("]") && int.TryParse(s.AsSpan(open + 1, s.Length - open - 2), out int n) && n > 0) return (s.Substring(0, open), n);
            return (s, 0);
        }

        static IEnumerable<Transform> Children(Transform t)
        {
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.activeInHierarchy) yield return t.GetChild(i);
        }

        // A tap on the active object at that path, over two frames as on a device: Input's mouse button down with pointer
        // down, then up with pointer up and click. The pointer is over that object: a UI object's or a scene object's
        // (whose collider a ray from the pointer then hits).
        public static bool Tap(string path)
        {
            var go = Find(path);
            if (go == null) return false;
            var data = new PointerEventData(EventSystem.current);
            EngineLoop.Tap(go, () =>
            {
                data.position = Input.mousePosition;
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            }, () =>
            {
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
            });
            return true;
        }

        // The device's keyboard on the active, interactable InputField at that path: the text goes in a character at a
        // time after what the field holds (onValueChanged each time, the game may change the field in between), then
        // the keyboard is done (onEndEdit).
        public static bool Type(string path, string text)
        {
            var field = Find(path)?.GetComponents<InputField>().FirstOrDefault();
            if (field == null || !field.IsActive() || !field.IsInteractable()) return false;
            foreach (char c in text) field.text += c;
            field.onEndEdit.Invoke(field.text);
            return true;
        }

        // The active UI: every root canvas's active objects, indented, with each Text's content; where active siblings
        // share a name, each shows its index as a path takes it (name[n]).
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var canvas in UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.transform.parent == null))
                Write(sb, canvas.transform, 0, "");
            return sb.ToString();
        }

        static void Write(StringBuilder sb, Transform t, int depth, string index)
        {
            sb.Append(' ', depth * 2).Append(t.name).Append(index);
            // GetComponents, not GetComponent: on a blank placeholder GetComponent would add the Text.
            var text = t.GetComponents<Component>().OfType<Text>().FirstOrDefault();
            if (text != null) sb.Append(": \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            sb.Append('\n');
            var children = Children(t).ToList();
            foreach (var c in children)
            {
                var same = children.Where(o => o.name == c.name).ToList();
                Write(sb, c, depth + 1, same.Count > 1 ? "[" + (same.IndexOf(c) + 1) + "]" : "");
            }
        }
    }
}
