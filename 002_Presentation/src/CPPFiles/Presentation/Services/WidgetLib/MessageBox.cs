namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;

	// Widget base of the message box: a panel with the IWidget members its widget overrides.
	internal abstract class MessageBox : System.Windows.Forms.Panel, IWidget
	{
		public abstract void AddListener(IMVCComponent mvcComponent);
		public abstract void FireEvent(int eventType, IMVCComponent sender, MVCArgs args);
		public abstract bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args);
		public abstract void RegisterHandler(int eventType, EventProcessor eventProcessor);
		public abstract void RemoveListener(IMVCComponent mvcComponent);
		public abstract void LoadWidget();
		public abstract void SetName(string sName);
		public abstract string GetName();
	}
}
