/*
 * PriceData pairs a price type's display description with the integer type used in price lookups.
 * FindAPartW lists these objects in its price combo box, shows Description, and takes Type as the
 * current price. StrType stays null until a caller sets it.
 */
using System;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal class PriceData
    {
        private int m_type;
        private string m_description;
        private string m_sType;

        public PriceData(string description, int type)
        {
            this.m_description = description;
            this.m_type = type;
            this.m_sType = null;
        }

        public string Description
        {
            get
            {
                return this.m_description;
            }
        }

        public int Type
        {
            get
            {
                return this.m_type;
            }
        }

        public string StrType
        {
            get
            {
                return this.m_sType;
            }
            set
            {
                this.m_sType = value;
            }
        }
    }
}
