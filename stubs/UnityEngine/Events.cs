// Stand-in for UnityEngine.Events and UnityEngine.EventSystems: events with runtime listeners and
// listeners wired by the scene (a target, a method name and optional arguments, which Instantiate
// points at the copies), pointer event data, the pointer and drag handler interfaces, and an
// EventTrigger for pointer bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal class Persistent { public Object target; public string method; public object[] args; }

        internal List<Persistent> persistent = new List<Persistent>();

        /// <summary>Scene wiring: calls target.method(args), or target.method(eventArgument) when no
        /// argument is given and the method takes one.</summary>
        public void AddPersistentListener(Object target, string method, params object[] args)
        {
            persistent.Add(new Persistent { target = target, method = method, args = args });
        }

        protected void InvokePersistent(object dynamicArg, bool hasDynamic)
        {
            foreach (Persistent p in persistent.ToList())
            {
                if (p.target == null) continue;
                MethodInfo m = Engine.FindMethod(p.target.GetType(), p.method);
                if (m == null) throw new MissingMethodException(p.target.GetType().Name, p.method);
                object[] args = m.GetParameters().Length == 0 ? Array.Empty<object>()
                              : p.args.Length > 0 ? p.args : new[] { hasDynamic ? dynamicArg : null };
                Engine.Invoke(p.target, m, args);
            }
        }

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.persistent = persistent.Select(p => new Persistent
            {
                target = (Object)Cloner.Remap(p.target, map),
                method = p.method,
                args = p.args.Select(a => Cloner.Remap(a, map)).ToArray()
            }).ToList();
            copy.CopyRuntime();
            return copy;
        }

        protected virtual void CopyRuntime() { }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke()
        {
            InvokePersistent(null, false);
            foreach (UnityAction a in calls.ToList()) a();
        }
        protected override void CopyRuntime() { calls = new List<UnityAction>(calls); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        /// <summary>
        /// Unity's UnityEvent&lt;T0&gt; also has AddListener for runtime listeners; this stub has
        /// none, so Invoke runs only the listeners added through AddPersistentListener.
        /// </summary>
        public void Invoke(T0 arg0) { InvokePersistent(arg0, true); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public enum EventTriggerType { PointerDown = 2, PointerUp = 3, PointerClick = 4 }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in triggers.Where(e => e.eventID == id)) e.callback.Invoke(data);
        }

        public void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
    }
}
