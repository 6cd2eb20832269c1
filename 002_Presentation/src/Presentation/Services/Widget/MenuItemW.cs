/*
 * A Windows Forms menu item that also acts as an MVC widget. Every IMVCComponent call passes
 * straight to a WidgetImpl made in the constructor, so listeners and handlers live there; the item
 * itself keeps only its name. LoadWidget does nothing.
 */
using System.Windows.Forms;



namespace  DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;

	public class MenuItemW : MenuItem, IWidget
	{
		private string m_sName;
		private WidgetImpl m_WidgetImpl;

		public MenuItemW() : 
				base()
		{
			Initialize();
		}

		/// <summary>
		/// Calling this again swaps in a new WidgetImpl, and anything registered on the old one is
		/// no longer reached through this item.
		/// </summary>
		public void Initialize()
		{
			m_WidgetImpl = new WidgetImpl();
		}

		public virtual void AddListener(IMVCComponent mvcComponent)
		{
			m_WidgetImpl.AddListener(mvcComponent);
		}
		public virtual void FireEvent(int eventType, IMVCComponent sender , MVCArgs args)
		{
			m_WidgetImpl.FireEvent(eventType, sender, args);
		}
		public virtual bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			return m_WidgetImpl.ProcessEvent(eventType,sender, args);
		}
		public virtual void RegisterHandler(int eventType, EventProcessor eventProcessor)
		{
			m_WidgetImpl.RegisterHandler(eventType, eventProcessor);
		}
		public virtual void RemoveListener(IMVCComponent mvcComponent)
		{
			m_WidgetImpl.RemoveListener(mvcComponent);
		}

		public virtual void SetName(string sName)
		{
			m_sName = sName;
		}
		public virtual string GetName()
		{
			return m_sName;
		}
		public virtual void LoadWidget()
		{
		}

	}
}
