using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal abstract class EventManager : HandlerManager
	{
		private MVCComponentCollection m_pListenerList;

		public EventManager()
		{
			m_pListenerList = new MVCComponentCollection();
		}

		public virtual void AddListener(IMVCComponent mvcComponent)
		{
			m_pListenerList.Add(mvcComponent);
		}

		public virtual void RemoveListener(IMVCComponent mvcComponent)
		{
			if (m_pListenerList.Contains(mvcComponent))
			{
				m_pListenerList.Remove(mvcComponent);
			}
		}

		public virtual void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			bool bEventTrue = true;
			System.Collections.IEnumerator myEnumerator = m_pListenerList.GetEnumerator();
			IMVCComponent eachMvcComponent;

			while (myEnumerator.MoveNext())
			{
				eachMvcComponent = (IMVCComponent) (myEnumerator.Current);
				// If the listener is not the sender of the event and 
				//We did not have this listener consumed the event
				// Note: This will not stop cross firing
				if(args.GetConsumed(eachMvcComponent)!= bEventTrue)
				{
					bool bReturn = eachMvcComponent.ProcessEvent(eventType, sender, args);
					// If the listener has event is consumed then tell
					//every body else
					if (bReturn)
					{
						args.SetConsumed(eachMvcComponent);
					}
				}
			}
		}
	}
}
