// The start: loads gameSwitch, steps frames on the engine's simulated clock, and takes the user's commands.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        const string Help = "commands: tap <path> | wait <seconds> | show | pause | resume | quit";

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
                    default: Console.WriteLine(Help); break;
                }
                if (scene != Application.loadedLevelName) Console.WriteLine("Scene " + (scene = Application.loadedLevelName));
            }
            return 0;
        }

        // A tap on the active object at that path (a root's name, then its children's), over two frames as on a device:
        // Input's mouse button down with pointer down, then up with pointer up and click.
        public static bool Tap(string path)
        {
            var go = GameObject.Find(path);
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

        // The active UI: every root canvas's active objects, indented, with each Text's content.
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var canvas in UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.transform.parent == null))
                Write(sb, canvas.transform, 0);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, Transform t, int depth)
        {
            if (!t.gameObject.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(t.name);
            // GetComponents, not GetComponent: on a blank placeholder GetComponent would add the Text.
            var text = t.GetComponents<Component>().OfType<Text>().FirstOrDefault();
            if (text != null) sb.Append(": \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            sb.Append('\n');
            for (int i = 0; i < t.childCount; i++) Write(sb, t.GetChild(i), depth + 1);
        }
    }
}
