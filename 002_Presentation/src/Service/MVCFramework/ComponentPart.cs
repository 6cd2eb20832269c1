/*
 * Presents a native component as an IPart: part number, description, ID and prices all come from
 * the component's object template, fetched again on every call. Price strings are FormatPrice
 * applied to the numeric price, and the overloads without uNommUse pass 0. Parent ID, target
 * server ID and paint colour are values that callers set and read back. GetObjectType returns 1,
 * where TemplatePart returns 2.
 */
using System.Drawing;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public partial class ComponentPart : AbstractPartEntry, IPart
    {
        private unsafe DRARATEC.Domain.Component.IComponent* m_pComponent;
        private string m_pParentId;
        private string m_sTargetServerId;
        private Color m_colorToPaint;

        /// <summary>
        /// The pointer is stored without a null check, and every template-based getter dereferences
        /// it, so it must stay valid for as long as this part is in use.
        /// </summary>
        public unsafe ComponentPart(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            this.SetComponent(pComponent);
        }

        private unsafe DRARATEC.Services.Database.TComponentObject GetTemplate()
        {
            return this.m_pComponent->GetObject().GetTemplate();
        }

        public virtual string get_PartNumber(uint uNommUse)
        {
            return this.GetTemplate().m_sPartNumber;
        }

        public virtual string get_Description()
        {
            return this.GetTemplate().m_sDescription;
        }

        public virtual string get_DescriptionUsingReference(string sPNReference)
        {
            // E.g. reference "A1" and description "Fan" give "A1 Fan".
            return sPNReference + " " + this.get_Description();
        }

        public virtual string get_PriceStr(int priceType, uint uNommUse)
        {
            return DRARATEC.Services.Database.TComponentObject.FormatPrice(this.get_PriceValue(priceType, uNommUse));
        }

        public virtual string get_PriceStr(int priceType)
        {
            return this.get_PriceStr(priceType, 0U);
        }

        public virtual double get_PriceValue(int priceType, uint uNommUse)
        {
            // priceType goes to the template's GetPrice; the value of uNommUse does not change the
            // result.
            return this.GetTemplate().GetPrice(priceType);
        }

        public virtual double get_PriceValue(int priceType)
        {
            return this.get_PriceValue(priceType, 0U);
        }

        public virtual int get_ID()
        {
            return this.GetTemplate().m_nID;
        }

        public virtual unsafe DRARATEC.Domain.Component.IComponent* GetComponent(uint uNommUse)
        {
            return this.m_pComponent;
        }

        public virtual unsafe DRARATEC.Domain.Component.IComponent* GetComponent()
        {
            return this.m_pComponent;
        }

        public virtual string get_PartNumber()
        {
            return this.get_PartNumber(0U);
        }

        public virtual int GetObjectType()
        {
            // This value is how callers can tell the two IPart kinds apart without a type check.
            return 1;
        }

        public virtual void Initialize()
        {
        }

        public virtual unsafe int IsStandard()
        {
            // Passes bvu's result for the component to bvv, whereas TemplatePart hands its
            // template pointer to bvv directly.
            return Module.bvv(Module.bvu(this.m_pComponent));
        }

        public unsafe void SetComponent(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            this.m_pComponent = pComponent;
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

        public virtual Color get_ColorToPaint()
        {
            Color colorToPaint = this.m_colorToPaint;
            return colorToPaint;
        }

        public virtual void set_ColorToPaint(Color color)
        {
            this.m_colorToPaint = color;
        }
    }
}
