/*
 * Pairs a name with an IController, both fixed by the constructor with no setters and null
 * accepted for either.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal class ChildController
	{
		string m_name;
		IController m_controller;

		public ChildController(string name, IController pController)
		{
			m_name = name;
			m_controller = pController;
		}

		public string GetName()
		{
			return m_name;
		}

		public IController GetController()
		{
			return m_controller;
		}
	}
}
