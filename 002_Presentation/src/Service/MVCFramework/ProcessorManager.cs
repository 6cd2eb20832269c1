/*
 * HandlerManager keeps an ArrayList of EventProcessor values for each integer event type.
 * RegisterHandler fills these lists, and ProcessEvent runs them for the matching event.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal abstract class HandlerManager
    {
        private Hashtable m_HandlersList;

        public HandlerManager()
        {
            this.m_HandlersList = new Hashtable();
        }

        public virtual bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
        {
            // Runs the handlers in registration order; an exception from one stops the rest and
            // reaches the caller. The result is true whenever the type has a list and false
            // otherwise.
            if (this.m_HandlersList.ContainsKey(eventType))
            {
                IEnumerator enumerator = ((ArrayList)this.m_HandlersList[eventType]).GetEnumerator();
                if (enumerator.MoveNext())
                {
                    do
                    {
                        EventProcessor processor = (EventProcessor)enumerator.Current;
                        processor.Invoke(sender, args);
                    }
                    while (enumerator.MoveNext());
                }
                return true;
            }
            return false;
        }

        public virtual void RegisterHandler(int eventType, EventProcessor eventProcessor)
        {
            ArrayList list;
            if (this.m_HandlersList.ContainsKey(eventType))
            {
                list = (ArrayList)this.m_HandlersList[eventType];
            }
            else
            {
                list = new ArrayList();
                this.m_HandlersList.Add(eventType, list);
            }
            if (list != null)
            {
                // Only debug builds check for a duplicate here; in other builds the same processor
                // is added again and then runs twice for each event.
                Debug.Assert(!list.Contains(eventProcessor));
                list.Add(eventProcessor);
            }
        }
    }
}
