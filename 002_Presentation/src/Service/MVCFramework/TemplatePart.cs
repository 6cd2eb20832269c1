using System.Drawing;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal partial class TemplatePart : AbstractPartEntry, IPart
    {
        private unsafe DRARATEC.Services.Database.CTComponent* m_pTComponent;
        private string m_pParentId;
        private string m_sTargetServerId;
        private Color m_colorToPaint;

        public virtual void Initialize()
        {
        }

        public virtual unsafe int IsStandard()
        {
            return Module.bvv(this.m_pTComponent);
        }

        public unsafe DRARATEC.Services.Database.CTComponent* GetTComponent()
        {
            return this.m_pTComponent;
        }

        public virtual unsafe DRARATEC.Domain.Component.IComponent* GetComponent()
        {
            return this.GetComponent(1U);
        }

        public virtual string get_PriceStr(int priceType)
        {
            return this.get_PriceStr(priceType, 1U);
        }

        public virtual int GetObjectType()
        {
            return 2;
        }

        public virtual string get_ParentId()
        {
            return this.m_pParentId;
        }

        public virtual void set_ParentId(string parentId)
        {
            this.m_pParentId = parentId;
        }

        public virtual void set_TargetServerId(string sTargetServerId)
        {
            this.m_sTargetServerId = sTargetServerId;
        }

        public virtual string get_TargetServerId()
        {
            return this.m_sTargetServerId;
        }

        public virtual void set_ColorToPaint(Color color)
        {
            this.m_colorToPaint = color;
        }

        public virtual Color get_ColorToPaint()
        {
            Color colorToPaint = this.m_colorToPaint;
            return colorToPaint;
        }
    }
}
