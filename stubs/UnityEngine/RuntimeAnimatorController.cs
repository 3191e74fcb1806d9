// Stands in for Unity's UnityEngine.RuntimeAnimatorController: an animator controller asset; a blank
// placeholder has no clips, or what its bundle entry's text lists, one a line:
//   a line "FROM -> TO: p" is a transition of layer 0 from state FROM to state TO, taken in the Animator's
//   frame when bool p is true or trigger p is set (the trigger is used up), "FROM -> TO: !p" when bool p is
//   false; the first transition's FROM is the state the layer starts in;
//   a line "STATE: m1, m2" names the animation events of STATE's clip: the methods it calls at its end (Animator);
//   any other line names a clip slot (a blank clip), in order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal AnimationClip[] m_BaseClips = new AnimationClip[0];
        internal (string from, string to, string param, bool value)[] m_Transitions = new (string, string, string, bool)[0];
        internal readonly Dictionary<string, string[]> m_Events = new Dictionary<string, string[]>();
        public virtual AnimationClip[] animationClips => m_BaseClips;
        internal virtual (string from, string to, string param, bool value)[] transitions => m_Transitions;
        internal virtual Dictionary<string, string[]> events => m_Events;

        internal static string[] Methods(string list) => list.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        internal void Read(string text)
        {
            var clips = new List<AnimationClip>();
            var transitions = new List<(string, string, string, bool)>();
            foreach (var line in text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                int arrow = line.IndexOf("->"), colon = line.IndexOf(':');
                if (arrow < 0 && colon > 0) { m_Events[line.Substring(0, colon).Trim()] = Methods(line.Substring(colon + 1)); continue; }
                if (arrow < 0 || colon < arrow) { clips.Add(new AnimationClip { name = line }); continue; }
                string p = line.Substring(colon + 1).Trim();
                transitions.Add((line.Substring(0, arrow).Trim(), line.Substring(arrow + 2, colon - arrow - 2).Trim(), p.TrimStart('!'), !p.StartsWith("!")));
            }
            m_BaseClips = clips.ToArray();
            m_Transitions = transitions.ToArray();
        }
    }
}
