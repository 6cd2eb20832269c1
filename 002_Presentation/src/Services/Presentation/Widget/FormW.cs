/*
 * Abstract window base that makes a Form usable as an MVC widget by passing every listener,
 * handler and event call to its own WidgetImpl. The constructor runs Initialize before any
 * subclass constructor body, so the WidgetImpl already exists when a subclass registers handlers.
 * When the form loads, the Load event is raised first and then the subclass's LoadWidget fills in
 * the content.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.Widget
{
	// We need to implement the Listener interface.
	//        
	//
	internal abstract class FormW : System.Windows.Forms.Form,  DRARATEC.Presentation.Services.MVCFramework.IWidget
	{
		protected string m_psName;
		/// <summary>
		/// Forwards only events marked EVENT_OUTGOING, so events this form fires with other types
		/// reach no listener.
		/// </summary>
		protected DRARATEC.Presentation.Services.Widget.WidgetImpl m_WidgetImpl ;	

		public abstract void LoadWidget();

		public FormW()
		{
			Initialize();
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
		/// Stores a separate name; the Form's own Name property is not changed.
		/// </summary>
		public virtual void SetName(string sName)
		{
			m_psName=sName;
		}
		public virtual string GetName()
		{
			return m_psName;
		}

		// Window Event.. Required to work EventDispatch.h
		//
		protected void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			LoadWidget();
		}
			
		protected void Initialize()
		{
			m_psName = null;
			this.ShowInTaskbar = false;
			m_WidgetImpl = new WidgetImpl();
			// The handler is empty, so closing is never cancelled by this class.
			Closing+= new System.ComponentModel.CancelEventHandler(Form_Closing);
		}
	}
}
