/*
 * Holds the state a component drawing needs and repaints when it changes. That state is the
 * current and selected component pointers, the installed part collection, the scale, the side and
 * the selection flag. Initialize must run first: it registers OnUpdateEvent for events 61 and 43,
 * hooks the paint and mouse handlers, and sets the defaults. OnUpdateEvent takes either a
 * ComponentBitmapData pair of pointers or a SectionData part list from the event arguments, and
 * both paths end in Invalidate. GetBoxColor looks a component up in the part collection to pick
 * its colour.
 */
namespace DRARATEC.Presentation.Services.Widget
{
    /// <summary>
    /// Payload of ICOMPONENT events; OnUpdateEvent copies both pointers from it in one step, so the
    /// current and selected component change together.
    /// </summary>
    internal class ComponentBitmapData
    {
        public unsafe DRARATEC.Domain.Component.IComponent* Component;
        public unsafe DRARATEC.Domain.Component.IComponent* SelectedComponent;
    }

    internal partial class ComponentBitmapW : PanelW
    {
        private int m_nPosX;
        private int m_nPosY;
        private float m_drawingDepth;
        private float m_fScale;
        private bool m_bCanSelect;
        private bool m_bFound;
        private System.Drawing.Point m_SelectedComponentPoint;
        private bool m_selectedComponentFound;
        private SideToDraw m_SideToDraw;
        private DRARATEC.Presentation.Services.MVCFramework.PartCollection m_partCollection;
        private DRARATEC.Presentation.Services.MVCFramework.ComponentPart m_selectedPart;

        private unsafe DRARATEC.Domain.Component.IComponent* m_pComponent;
        private unsafe DRARATEC.Domain.Component.IComponent* m_pSelectedComponent;

        /// <summary>
        /// Subscribes the event, paint and mouse handlers and sets the defaults, including clearing
        /// any earlier selection.
        /// </summary>
        public unsafe void Initialize()
        {
            m_selectedPart = null;
            m_pSelectedComponent = null;
            RegisterHandler(61, new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(OnUpdateEvent));
            RegisterHandler(43, new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(OnUpdateEvent));
            this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaintEvent);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseClick);
            this.DoubleClick += new System.EventHandler(OnMouseDoubleClick);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 1.5 is also the offset SetScaleSize adds, so SetScaleSize(0) reproduces this
            // default.
            m_fScale = (float)1.5;
            m_SideToDraw = SideToDraw.FrontSide;
            m_bCanSelect = true;
            m_bFound = false;
        }

        public void CanSelectComponents(bool bCanSelect)
        {
            m_bCanSelect = bCanSelect;
        }

        public void SetComponentSide(SideToDraw side)
        {
            m_SideToDraw = side;
        }

        public void SetInstalledList(DRARATEC.Presentation.Services.MVCFramework.PartCollection parts)
        {
            m_partCollection = parts;
        }

        public unsafe void OnUpdateEvent(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
        {
            // Any other data type changes no state but still triggers the repaint below.
            if (args.GetDataType() == DRARATEC.Presentation.Services.MVCFramework.DataType.ICOMPONENT)
            {
                // The cast throws InvalidCastException if an ICOMPONENT event carries another
                // payload type.
                ComponentBitmapData data = (ComponentBitmapData)args.GetData();
                m_pComponent = data.Component;
                m_pSelectedComponent = data.SelectedComponent;
            }
            else if (args.GetDataType() == DRARATEC.Presentation.Services.MVCFramework.DataType.SECTION_DATA_PARTS)
            {
                DRARATEC.Presentation.Services.MVCFramework.SectionData sectdata = (DRARATEC.Presentation.Services.MVCFramework.SectionData)args.GetData();
                m_partCollection = (DRARATEC.Presentation.Services.MVCFramework.PartCollection)sectdata.GetParts();
            }
            // Invalidate only queues a repaint, so several updates in a row can end in a single
            // paint.
            this.Invalidate();
        }

        /// <summary>
        /// Fills first and outlines second, so the border stays visible on top of the fill; the pen
        /// and brush are created and disposed on each call.
        /// </summary>
        public void PaintFilledRectangle(System.Drawing.Graphics gDC, System.Drawing.Color lineColor, System.Drawing.Color fillColor, float lineWidth, int X, int Y, int nWidth, int nHeight)
        {
            System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, lineWidth);
            System.Drawing.SolidBrush sbrush = new System.Drawing.SolidBrush(fillColor);
            gDC.FillRectangle(sbrush, X, Y, nWidth, nHeight);
            gDC.DrawRectangle(pen, X, Y, nWidth, nHeight);
            pen.Dispose();
            sbrush.Dispose();
        }

        public void SetSelectedPart(DRARATEC.Presentation.Services.MVCFramework.ComponentPart part)
        {
            m_selectedPart = part;
        }

        /// <summary>
        /// Draws only an outline; the dash style is set to Solid, so the line is continuous.
        /// </summary>
        public void PaintDottedRectangle(System.Drawing.Graphics gDC, System.Drawing.Color lineColor, float lineWidth, int X, int Y, int nWidth, int nHeight)
        {
            System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, lineWidth);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            gDC.DrawRectangle(pen, X, Y, nWidth, nHeight);
            pen.Dispose();
        }

        /// <summary>
        /// Returns the paint colour of the first part whose component pointer equals pComponent,
        /// compared by address; with an empty collection or no match the result is Yellow.
        /// m_partCollection must first be set by SetInstalledList or a SECTION_DATA_PARTS event, or
        /// GetEnumerator throws NullReferenceException.
        /// </summary>
        public unsafe System.Drawing.Color GetBoxColor(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            System.Drawing.Color color = System.Drawing.Color.Yellow;
            System.Collections.IEnumerator enum1 = m_partCollection.GetEnumerator();
            if (enum1.MoveNext() == true)
            {
                do
                {
                    DRARATEC.Presentation.Services.MVCFramework.IPart pPart = (DRARATEC.Presentation.Services.MVCFramework.IPart)enum1.Current;
                    if (pPart.GetComponent() == pComponent)
                    {
                        color = pPart.get_ColorToPaint();
                        break;
                    }
                }
                while (enum1.MoveNext() == true);
            }
            return color;
        }

        public void SetScaleSize(float scaleValue)
        {
            // The argument is an offset from 1.5: SetScaleSize(0.5f) gives a scale of 2.0.
            m_fScale = scaleValue + (float)1.5;
        }

        /// <summary>
        /// Overrides Control.Refresh so it only invalidates, leaving the repaint to the next paint
        /// message instead of painting at once.
        /// </summary>
        public override void Refresh()
        {
            this.Invalidate();
        }

        public DRARATEC.Presentation.Services.MVCFramework.IPart GetSelectedPart()
        {
            return m_selectedPart;
        }
    }
}
