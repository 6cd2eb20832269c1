namespace DRARATEC.Presentation.Services.MVCFramework
{
	// Direction of an event: widgets fire OUTGOING (to the model), models fire INCOMING (to the widgets).
	public enum MVC_EVENT
	{
		EVENT_INCOMING	= 1,
		EVENT_OUTGOING	= 2
	}
}
