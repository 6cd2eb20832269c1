using System.Collections;
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class Utility
    {
        private static unsafe DRARATEC.Infrastructure.Base.IDocument* m_pDoc;

        public Utility()
        {
        }

        public static bool UpdatePartList(Hashtable hash, CPartListInfo partListInfo, SectionType section)
        {
            bool isModified = true;
            if (hash.ContainsKey(section))
            {
                if (((CPartListInfo)hash[section]).IsSamePartListInfo(partListInfo))
                    isModified = false;
                else
                    hash[section] = partListInfo;
            }
            else
                hash.Add(section, partListInfo);

            return isModified;
        }

        // The quote document; created on first use.
        public static unsafe DRARATEC.Infrastructure.Base.IDocument* GetDoc()
        {
            if (m_pDoc == null)
                m_pDoc = (DRARATEC.Infrastructure.Base.IDocument*)Module.NewObject(new DRARATEC.Infrastructure.Base.DocumentObject());
            return m_pDoc;
        }
    }
}
