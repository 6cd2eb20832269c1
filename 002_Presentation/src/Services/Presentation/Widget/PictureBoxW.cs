/*
 * Picture box that acts as an MVC widget by passing listener, handler and event calls to its own
 * WidgetImpl, which the constructor creates through Initialize.
 */
using System.Windows.Forms;
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.Widget
{
	// We need to implement the Listener interface.
	//        
	//
	public class PictureBoxW : System.Windows.Forms.PictureBox,  
		DRARATEC.Presentation.Services.MVCFramework.IWidget
	{
		/// <summary>
		/// Created in Initialize; every IMVCComponent method below dereferences it.
		/// </summary>
		private WidgetImpl m_WidgetImpl ;

		private string m_sName;

		public PictureBoxW()
		{
			Initialize();
		}

		/// <summary>
		/// Calling this again swaps in a new WidgetImpl, so listeners and handlers added earlier
		/// are no longer reached.
		/// </summary>
		public void Initialize()
		{
			m_WidgetImpl = new WidgetImpl();
		}


		//Methods inherited from IMVCComponent
		public virtual void AddListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			m_WidgetImpl.AddListener(mvcComponent);
		}
		public virtual void FireEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			m_WidgetImpl.FireEvent(eventType, sender, args);
		}

        public virtual bool ProcessEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			return m_WidgetImpl.ProcessEvent(eventType, sender, args);
		}
		public virtual void RegisterHandler(int eventType, DRARATEC.Presentation.Services.MVCFramework.EventProcessor eventProcessor)
		{
			m_WidgetImpl.RegisterHandler(eventType, eventProcessor);
		}
		public virtual void RemoveListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			m_WidgetImpl.RemoveListener(mvcComponent);
		}

		/// <summary>
		/// Kept apart from the control's own Name property.
		/// </summary>
		public virtual void SetName(string sName)
		{
			m_sName=sName;
		}
		public virtual string GetName()
		{
			return m_sName;
		}
		/// <summary>
		/// Has no child widgets, so there is nothing to load when a containing panel calls this.
		/// </summary>
		public virtual void LoadWidget()
		{
		}
	}
}
