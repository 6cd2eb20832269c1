/*
 * Presents a native template as an IPart that reads part number, description, ID and prices
 * straight from the template's object, without building a component. GetComponent is the
 * exception: each call asks the ComponentBuilder singleton to Build a component from the template
 * and keeps no result. Overloads without uNommUse pass 1, where ComponentPart passes 0, and
 * GetObjectType returns 2. FindAPartW and PartCollection create these parts from template
 * pointers.
 */
using System.Drawing;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal partial class TemplatePart : AbstractPartEntry, IPart
    {
        private unsafe DRARATEC.Services.Database.CTComponent* m_pTComponent;
        private string m_pParentId;
        private string m_sTargetServerId;
        private Color m_colorToPaint;

        /// <summary>
        /// The pointer is stored as given; every getter dereferences it, so it must stay valid
        /// while this part is in use.
        /// </summary>
        public unsafe TemplatePart(DRARATEC.Services.Database.CTComponent* pTComponent)
        {
            this.m_pTComponent = pTComponent;
        }

        public virtual unsafe DRARATEC.Domain.Component.IComponent* GetComponent(uint uNommUse)
        {
            // The template is passed as a CTXmlBase pointer with fixed arguments true, 1 and 0;
            // uNommUse never reaches Build.
            return DRARATEC.Domain.Component.ComponentBuilder.GetInstance()->Build((DRARATEC.Services.Database.CTXmlBase*)this.m_pTComponent, true, 1, 0);
        }

        public virtual unsafe string get_PartNumber(uint uNommUse)
        {
            return this.m_pTComponent->GetObject().m_sPartNumber;
        }

        public virtual string get_PartNumber()
        {
            return this.get_PartNumber(1U);
        }

        public virtual unsafe string get_Description()
        {
            return this.m_pTComponent->GetObject().m_sDescription;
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

        public virtual unsafe double get_PriceValue(int priceType, uint uNommUse)
        {
            // priceType goes to the object's GetPrice; the value of uNommUse does not change the
            // result.
            return this.m_pTComponent->GetObject().GetPrice(priceType);
        }

        public virtual double get_PriceValue(int priceType)
        {
            return this.get_PriceValue(priceType, 1U);
        }

        public virtual unsafe int get_ID()
        {
            return this.m_pTComponent->GetObject().m_nID;
        }

        public virtual void Initialize()
        {
        }

        public virtual unsafe int IsStandard()
        {
            // Hands the template pointer to bvv directly, while ComponentPart first passes its
            // component through bvu.
            return Module.bvv(this.m_pTComponent);
        }

        public unsafe DRARATEC.Services.Database.CTComponent* GetTComponent()
        {
            // Search in FindAPartW uses this raw pointer to call Matches on the template object.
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
