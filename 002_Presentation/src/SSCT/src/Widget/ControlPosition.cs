using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.Widget
{
    class ControlPosition
    {
        private int m_horizontalPos;
        private int m_verticalPos;
        private int m_width;
        private int m_height;
        private bool m_bCanResize;
        Control m_Control;

        public ControlPosition()
        {
            m_Control = null;
            m_horizontalPos = 0;
            m_verticalPos = 0;
        }
        /// <summary>
        /// Set verctical position for control relate to GroupBox or Tabpage
        /// </summary>
        /// <param name="pos"></param>
        public void SetVerticalPosition(int pos)
        {
            m_verticalPos = pos;

        }

        /// <summary>
        /// Set hortical position for control relate to GroupBox or Tabpage
        /// </summary>
        /// <param name="pos"></param>
         public void SetHorizontalPosition(int pos)
        {
            m_horizontalPos = pos;
        }

        /// <summary>
        /// set  control widdth at design time for move control inside of GroupBox or Tabpage 
        /// </summary>
        /// <param name="width"></param>
         public void SetControlWidth(int width)
        {
            if (m_Control != null)
            {
                m_width = width;
            }
        }

        /// <summary>
        /// Set control height at design time for move control inside of GroupBox or Tabpage
        /// </summary>
        /// <param name="height"></param>
         public void SetControlHeight(int height)
        {

            if (m_Control != null)
            {
                m_height = height;
            }
        }

        /// <summary>
        /// set control object (Button,ComboBox..... 
        /// </summary>
        /// <param name="control"></param>
        public void SetControl(Control control)
        {
            m_Control = control;
        }

        public void EnableResize(bool resize)
        {
            m_bCanResize = resize;
        }

        public int GetVerticalPosition()
        {
            return m_verticalPos;
        }

         public int GetHorizontalPosition()
        {
            return m_horizontalPos;
        }

        public int GetControlHeight()
        {
            return m_height;
        }

         public int GetControlWidth()
        {
            return m_width;
        }

        public bool IsResizable()
        {
            return m_bCanResize;
        }

        public Control GetControl()
        {
            return m_Control;
        }

    }
}
