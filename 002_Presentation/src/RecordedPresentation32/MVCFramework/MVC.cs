/*
 * Joins one model, one widget and one controller, and wires their listeners once, at construction:
 * the model and the widget report to the controller, and the controller reports back to both.
 */
using DRARATEC.Presentation.Services.Controller;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    class MVC
    {
        public MVC(IModel model, IWidget widget, AbstractController controller)
        {
            m_pModel = model;
            m_pWidget = widget;
            m_pController = controller;

            if (m_pModel != null)
            {
                m_pModel.AddListener(m_pController);
            }
            if (m_pWidget != null)
            {
                m_pWidget.AddListener(m_pController);
            }
            if (m_pController != null)
            {
				m_pController.AddListener(m_pModel);
                m_pController.AddListener(m_pWidget);
            }
        }

        /// <summary>
        /// Needs this triad's controller and mvc to be non-null; nesting links only the two
        /// controllers.
        /// </summary>
        public void AddChild(string name, MVC mvc)
        {
            m_pController.AddChild(name, mvc.GetController());
        }

        public IController GetController()
        {
            return m_pController;
        }

        public IModel GetModel()
        {
            return m_pModel;
        }


        public IWidget GetWidget()
        {
            return m_pWidget;
        }


        /// <summary>
        /// The setters only swap references, so the listener links made in the constructor stay
        /// with the old objects.
        /// </summary>
        public void SetController(IController controller)
        {
            m_pController = controller;
        }


        public void SetModel(IModel model)
        {
            m_pModel = model;
        }


        public void SetWidget(IWidget widget)
        {
            m_pWidget = widget;
        }

        /// <summary>
        /// Only the controller gains the widget as a listener. The widget does not report back, and
        /// GetWidget still returns the original widget.
        /// </summary>
        public void AddWidget(IWidget widget)
        {
            if (m_pController != null)
            {
                m_pController.AddListener(widget);
            }
        }

        protected IController m_pController;
        protected IModel m_pModel;
        protected IWidget m_pWidget;
    }

}
