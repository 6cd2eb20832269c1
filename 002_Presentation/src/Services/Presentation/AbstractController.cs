using System;
using DRARATEC.Presentation.Services.Widget;

namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal abstract class AbstractController : HandlerManager, IController
	{
		private ModelImpl m_pModelImpl;
		private DRARATEC.Presentation.Services.Widget.WidgetImpl m_pWidgetImpl;
		private ChildControllerCollection m_childList;
		private IController m_pParentController;

		public AbstractController()
		{
			Initialize();
		}

		// Initialize
		//
		// Purpose: Initialize All the member variable of this class.
		//
		// Parameters:
		//         None
		//
		public void Initialize()
		{
			
			m_childList = new ChildControllerCollection();

			m_pModelImpl = new ModelImpl();
			m_pWidgetImpl = new DRARATEC.Presentation.Services.Widget.WidgetImpl(); 
		}

		// Destroy
		//
		// Purpose: Destroy the Controller and all its children.
		//
		// Parameters:
		//         None
		//
		public virtual void Destroy()
		{
			System.Collections.IEnumerator myEnumerator = m_childList.GetEnumerator();
			while ( myEnumerator.MoveNext() )
			{
				ChildController child = (ChildController) (myEnumerator.Current);
				if (child == null)
					continue;

				child.GetController().Destroy();
				// Remove the Child
				m_childList.Remove(child);
				myEnumerator = m_childList.GetEnumerator();
			}
		}

		// AddChild
		//
		// Purpose: Add a child controller to this controller.
		//         If the controller being added already exists,
		//         do not do anything.
		//
		// Parameters:
		//         [in] name - The name of the child.
		//              By naming the child, User will independently
		//             control each Component.
		//         [in] controller - The Controller being added.
		//
		public virtual void AddChild(string name, IController controller)
		{
			ChildController pNewController
				= new ChildController(name, controller);

			m_childList.Add(pNewController);
			controller.SetParent(this);
		}

		// AddListener
		//
		// Purpose: Add a Listener to this controller.
		//         If the Listener being added already exists,
		//         do not do anything.
		//
		// Parameters:
		//         [in] mvcComponent - The mvcComponent being added.
		//
		public virtual void AddListener(IMVCComponent mvcComponent)
		{
			if (mvcComponent !=null)
			{
				if( typeof(IModel).IsInstanceOfType(mvcComponent))
				{
					m_pModelImpl.AddListener(mvcComponent);
				}
				else
				{
					m_pWidgetImpl.AddListener(mvcComponent);
				}
			}
		}

		// DelegateToChild
		//
		// Purpose: Delegate an event to one of this childeren.
		//
		// Parameters:
		//         [in] name - The name of the child to delegate to.
		//         [in] eventType - event type to be delegated
		//         [in] sender - The Sender of the event.
		//         [in] args - Extra information.
		//
		// Note: If user don't want multicast he/she should make sure
		//      that the name of the child are unique.
		//
		public virtual void DelegateToChild(string name, int eventType, IMVCComponent sender, MVCArgs args)
		{
			System.Collections.IEnumerator myEnumerator = m_childList.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				ChildController child = (ChildController) (myEnumerator.Current);
				if (child.GetName().Equals(name))
				{
					// Found the Child.... Delegate Event
					(child.GetController() as IMVCComponent).ProcessEvent(eventType, sender, args);
				}
			}
		}

		// DelegateToParent
		//
		// Purpose: Delegate an event to this parent.
		//
		// Parameters:
		//         [in] eventType - event type to be delegated
		//         [in] sender - The Sender of the event.
		//         [in] args - Extra information.
		// Return:
		//         Whether the event being handled.
		//
		public virtual bool DelegateToParent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			if (m_pParentController != null)
			{
				// Found the Parent... Delegate Event
				return (m_pParentController as IMVCComponent).ProcessEvent(eventType, sender, args);
			}
			else
				return false;
		}

		// Forward
		//
		// Purpose: Forward an event to this Component.
		//         The sender of the event will receive the
		//         event.
		//
		// Parameters:
		//         [in] eventType - event type to be forwarded
		//         [in] sender - The Sender of the event.
		//         [in] args - Extra information.
		//
		public virtual void Forward(int eventType, IMVCComponent sender, MVCArgs args)
		{
			if (args.GetEventType() == (int)MVC_EVENT.EVENT_INCOMING)
			{
				args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
				FireEvent(eventType, sender, args);
				args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
			}
			else
			{
				args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
				FireEvent(eventType, sender, args);
				args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
			}
		}

		// FireEvent
		//
		// Purpose: Fire an event from this Component.
		//
		// Parameters:
		//         [in] eventType - event type to be fireed
		//         [in] sender - The Sender of the event.
		//         [in] args - Extra information.
		//
		public virtual void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			if(args.GetEventType() == (int)MVC_EVENT.EVENT_INCOMING)
			{
				m_pModelImpl.FireEvent(eventType, sender, args);
			}
			else
			{
				m_pWidgetImpl.FireEvent(eventType, sender, args);
			}
		}

		// RemoveChild
		//
		// Purpose: Remove a child controller to this controller.
		//
		// Parameters:
		//         [in] name - The name of the controller to be removed
		//              from this Controller.
		//
		public virtual void RemoveChild(string name)
		{
			System.Collections.IEnumerator myEnumerator = m_childList.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				ChildController child = (ChildController) (myEnumerator.Current);
				if (child.GetName().Equals(name))
				{
					// Remove the Child
					m_childList.Remove(child);
					myEnumerator = m_childList.GetEnumerator();
				}
			}
		}

		// RemoveListener
		//
		// Purpose: Remove a Listener to this controller.
		//
		// Parameters:
		//         [in] mvcComponent - The mvcComponent to be removed from this controller.
		//
		public virtual void RemoveListener(IMVCComponent mvcComponent)
		{
			if(typeof(IModel).IsInstanceOfType(mvcComponent))
			{
				m_pModelImpl.RemoveListener(mvcComponent);
			}
			else
			{
				m_pWidgetImpl.RemoveListener(mvcComponent);
			}
		}

		// SetParent
		//
		// Purpose: Set this Controller's parent to be a particular controller.
		//
		// Parameters:
		//         [in] mvcComponent - The Controller set to be this controller's parent.
		//
		public virtual void SetParent(IController controller)
		{
			m_pParentController = controller;
		}

		public override bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			bool bProcessed = base.ProcessEvent(eventType, sender, args);

			if (!bProcessed)
			{
				bProcessed = DelegateToParent (eventType, sender, args);
			}

			return bProcessed;
		}
	}
}
