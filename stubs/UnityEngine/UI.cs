// Stands in for Unity UI (namespaces UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// graphics and selectables hold what the code sets; UnityEvent calls its listeners, including
// persistent ones (a public method of a target, by name), whose targets Instantiate remaps.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// Persistent listeners are called first, by reflection, matching only the method name and
    /// argument count; a missing method or thrown exception is logged, not raised. Runtime
    /// delegates are called after them. Button copies its event on Instantiate so the clone calls
    /// the remapped targets.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        /// <summary>Engine-only: what the inspector sets up, a call of target's public method by name.</summary>
        public void AddPersistentListener(Object target, string methodName, params object[] args)
        {
            persistent.Add((target, methodName, args ?? new object[0]));
        }

        public int GetPersistentEventCount()
        {
            return persistent.Count;
        }

        public void Invoke()
        {
            foreach (var (target, method, args) in persistent.ToArray())
            {
                if (target == null)
                {
                    continue;
                }
                MethodInfo m = Array.Find(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public),
                    mi => mi.Name == method && mi.GetParameters().Length == args.Length);
                if (m == null)
                {
                    Engine.Print("no method " + method + " on " + target.name);
                    continue;
                }
                try
                {
                    m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Engine.Print("exception: " + e.InnerException);
                }
            }
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent Copy(Func<object, object> remap)
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.listeners = new List<UnityAction>(listeners);
            copy.persistent = persistent.ConvertAll(p => ((Object)remap(p.target), p.method, Array.ConvertAll(p.args, a => remap(a))));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventTrigger : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void EngineCloned(Func<object, object> remap)
        {
            onClick = (ButtonClickedEvent)onClick.Copy(remap);
        }
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class GraphicRaycaster : UIBehaviour
    {
    }
}
