/*
 * Paints a component's child items as a row of boxes and lets a click pick one. Painting starts at
 * (8, 8) and steps right by one scaled box width per child, inside a dotted frame sized to the
 * row. A box is filled from GetBoxColor when a part collection is set, else yellow. The child the
 * click handler selected gets a thick blue border.
 */
namespace DRARATEC.Presentation.Services.Widget
{
    // Draws a component as a box holding a box per installed item, coloured by its validation.
    internal partial class ComponentBitmapW
    {
        private const int BOX_WIDTH = 40;
        private const int BOX_HEIGHT = 16;

        public unsafe ComponentBitmapW(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            m_pComponent = pComponent;
            Initialize();
        }

        private unsafe void OnPaintEvent(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (m_pComponent == null)
                return;
            m_nPosX = 8;
            m_nPosY = 8;
            System.Collections.ArrayList children = m_pComponent->GetObject().m_children;
            // The frame starts 4 pixels outside the boxes and is 8 pixels wider and taller than
            // the row; with 3 children at scale 1 it is 128 by 24.
            PaintDottedRectangle(e.Graphics, System.Drawing.Color.Black, 1, 4, 4, (int)(children.Count * BOX_WIDTH * m_fScale) + 8, (int)(BOX_HEIGHT * m_fScale) + 8);
            foreach (System.IntPtr pChild in children)
            {
                DRARATEC.Domain.Component.IComponent* pComponent = (DRARATEC.Domain.Component.IComponent*)pChild;
                System.Drawing.Color fill = m_partCollection != null ? GetBoxColor(pComponent) : System.Drawing.Color.Yellow;
                bool selected = m_selectedPart != null && m_selectedPart.GetComponent() == pComponent;
                // Each box is 4 pixels narrower than its step, which leaves a gap between boxes.
                PaintFilledRectangle(e.Graphics, selected ? System.Drawing.Color.Blue : System.Drawing.Color.Black, fill, selected ? 3 : 1, m_nPosX, m_nPosY, (int)(BOX_WIDTH * m_fScale) - 4, (int)(BOX_HEIGHT * m_fScale));
                m_nPosX += (int)(BOX_WIDTH * m_fScale);
            }
        }

        // Selects the item whose box is under the mouse.
        private unsafe void OnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!m_bCanSelect || m_pComponent == null)
                return;
            // Uses the same step as painting: at scale 1, x = 95 gives (95 - 8) / 40 = 2, the
            // third box. The x >= 8 test below is needed because x = 5 also truncates to index 0.
            int index = (e.X - 8) / (int)(BOX_WIDTH * m_fScale);
            System.Collections.ArrayList children = m_pComponent->GetObject().m_children;
            // A click outside every box clears the selection.
            m_selectedPart = null;
            m_pSelectedComponent = null;
            if (e.X >= 8 && index < children.Count && e.Y >= 8 && e.Y <= 8 + BOX_HEIGHT * m_fScale)
            {
                m_pSelectedComponent = (DRARATEC.Domain.Component.IComponent*)(System.IntPtr)children[index];
                m_selectedPart = new DRARATEC.Presentation.Services.MVCFramework.ComponentPart(m_pSelectedComponent);
            }
            this.Invalidate();
        }

        private void OnMouseDoubleClick(object sender, System.EventArgs e)
        {
            this.Invalidate();
        }
    }
}
