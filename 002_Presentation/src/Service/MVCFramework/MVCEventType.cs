/*
 * MVCArgs carries an event's integer type, its integer data type and untyped data, plus its own
 * list of components marked as having consumed it. SetConsumed marks a component, and GetConsumed
 * reports whether that component was marked on this object.
 */
using System;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class MVCArgs
    {
        private int m_dataType;
        private int m_eventType;
        private object m_data;
        private MVCComponentCollection m_pConsumedList;

        public MVCArgs(int eventType, int dataType, object data)
        {
            this.SetEventType(eventType);
            this.SetDataType(dataType);
            this.SetData(data);
            this.m_pConsumedList = new MVCComponentCollection();
        }

        /// <summary>
        /// Leaves the event type and data type at 0 and the data null; only the consumed list is
        /// created.
        /// </summary>
        public MVCArgs()
        {
            this.m_pConsumedList = new MVCComponentCollection();
        }

        public object GetData()
        {
            return this.m_data;
        }

        public void SetDataType(int dataType)
        {
            this.m_dataType = dataType;
        }

        public int GetDataType()
        {
            return this.m_dataType;
        }

        public void SetData(object data)
        {
            this.m_data = data;
        }

        public void SetEventType(int eventType)
        {
            this.m_eventType = eventType;
        }

        public int GetEventType()
        {
            return this.m_eventType;
        }

        public bool GetConsumed(IMVCComponent mvcComponent)
        {
            return this.m_pConsumedList.Contains(mvcComponent);
        }

        public void SetConsumed(IMVCComponent mvcComponent)
        {
            // Marking the same component twice stores it twice, and GetConsumed still just returns
            // true.
            this.m_pConsumedList.Add(mvcComponent);
        }
    }
}
