/*
 * Integer tags for the kind of payload an MVCArgs carries. Senders set one with SetDataType, and
 * handlers such as CatalogW's compare GetDataType against it before casting GetData. The values
 * run from 1 to 24 without gaps, so a new tag needs an unused number.
 */
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public abstract class DataType
    {
        public DataType() { }
        public const int ICOMPONENT = 1;
        public const int TCOMPONENT = 2;
        public const int IPART = 3;
        public const int PROPERTY = 4;
        public const int PROPERTY_STRING = 5;
        public const int PROPERTY_INT = 6;
        public const int FILTER_DATA = 7;
        public const int DATA_COLLECTION = 8;
        /// <summary>
        /// Tags both the price-type list sent to CatalogW and the single selected value that
        /// CatalogW sends back.
        /// </summary>
        public const int PRICE_DATA = 9;
        public const int LINK_DATA = 10;
        public const int COMPONENT_INFO = 11;
        public const int SECTION_DATA_PARTS = 12;
        public const int SECTION_DATA_CATEGORIES = 13;
        public const int SECTION_TYPE = 14;
        public const int INSERT_DATA = 15;
        public const int VALIDATE_DATA = 16;
        public const int SECTION_DATA_INFO = 17;
        public const int SECTION_DATA_INSTALLED_INFO = 18;
        public const int RAID_DATA = 19;
        public const int CTO_MOTHERBOARD_DATA = 20;
        public const int PROPERTY_BOOL = 21;
        public const int PROPERTY_MEMORY_INTERLEAVING = 22;
        public const int PROPERTY_MEMORY_PERFORMANCE = 23;
        public const int PROPERTY_MEMORY_OPTION = 24;
    }
}
