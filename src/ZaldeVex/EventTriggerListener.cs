/*
 * Subclasses Unity's EventTrigger to turn pointer, selection and drag events on a GameObject into
 * plain delegate calls. Get attaches the component once per object and returns it. Each override
 * then calls its matching delegate if one is assigned. Click, press, hover, release and selection
 * handlers take no arguments, while drag handlers receive the PointerEventData.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZaldeVex
{

    public class EventTriggerListener : EventTrigger
    {
        public delegate void VoidDelegate();
        public delegate void Delegate_(PointerEventData eventData);
        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onEnter;
        public VoidDelegate onExit;
        public VoidDelegate onUp;
        public VoidDelegate onSelect;
        public VoidDelegate onUpdateSelect;
        public Delegate_ onDrag;
        public Delegate_ onBeginDrag;

        /// <summary>
        /// Reuses an existing listener, so repeated calls on one object share one component.
        /// Assigning onClick with = replaces the earlier handler rather than adding a second one.
        /// </summary>
        static public EventTriggerListener Get(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null) listener = go.AddComponent<EventTriggerListener>();
            return listener;
        }

        /// <summary>
        /// The base method is not called, so entries set in EventTrigger's own triggers list do not
        /// run for these overridden events.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null) onClick();
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null) onDown();
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null) onEnter();
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            if (onExit != null) onExit();
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            if (onUp != null) onUp();
        }
        public override void OnSelect(BaseEventData eventBaseData)
        {
            if (onSelect != null) { onSelect(); }
        }
        public override void OnUpdateSelected(BaseEventData eventBaseData)
        {
            if (onUpdateSelect != null) { onUpdateSelect(); }
        }

        /// <summary>
        /// Drag callbacks get the event data so handlers can read the pointer position and delta.
        /// </summary>
        public override void OnDrag(PointerEventData eventData)
        {
            if (onDrag != null) onDrag(eventData);
        }
        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (onBeginDrag != null) onBeginDrag(eventData);
        }

    }
}
