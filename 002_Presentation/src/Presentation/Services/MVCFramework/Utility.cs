/*
 * Static helpers used across the presentation layer. UpdatePartList keeps a hashtable of
 * CPartListInfo keyed by section and reports whether an entry changed. Three walkers filter a
 * configuration component's children by template section. GetDoc creates a shared document pointer
 * on first use, and CatalogW reads its price type from it and passes it to Module.buc.
 */
using System.Collections;
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class Utility
    {
        /// <summary>
        /// Shared by every caller. It is null until the first GetDoc call, and nothing in this
        /// class resets it.
        /// </summary>
        private static unsafe DRARATEC.Infrastructure.Base.IDocument* m_pDoc;

        public Utility()
        {
        }

        public static bool UpdatePartList(Hashtable hash, CPartListInfo partListInfo, SectionType section)
        {
            // Returns true when the section is new or its list differs. The first call for a
            // section adds it and returns true. A repeat call with an equal list returns false and
            // keeps the old instance.
            bool isModified = true;
            if (hash.ContainsKey(section))
            {
                // Every value in hash must be a CPartListInfo, or this cast throws.
                if (((CPartListInfo)hash[section]).IsSamePartListInfo(partListInfo))
                    isModified = false;
                else
                    hash[section] = partListInfo;
            }
            else
                hash.Add(section, partListInfo);

            return isModified;
        }

        // The options installed in the configuration whose section is one of families.
        public static unsafe void GetInstalledOption(ArrayList families, PartCollection installedPartList, DRARATEC.Domain.Component.IComponent* pConfig)
        {
            // Looks one level down only. installedPartList is appended to and never cleared, so
            // repeated calls add the same options again.
            foreach (System.IntPtr pChild in pConfig->GetObject().m_children)
            {
                DRARATEC.Domain.Component.IComponent* pOption = (DRARATEC.Domain.Component.IComponent*)pChild;
                if (families.Contains(pOption->GetObject().GetTemplate().m_section))
                    installedPartList.Add(pOption);
            }
        }

        // The components contained in the installed options whose section is one of families.
        public static unsafe void GetInstalledContained(ArrayList families, PartCollection installedPartList, DRARATEC.Domain.Component.IComponent* pConfig)
        {
            // Goes two levels down: each child of pConfig is passed to GetInstalledOption as
            // though it were a configuration.
            foreach (System.IntPtr pChild in pConfig->GetObject().m_children)
                GetInstalledOption(families, installedPartList, (DRARATEC.Domain.Component.IComponent*)pChild);
        }

        // The installed options that hold components whose section is one of families.
        public static unsafe void GetParentGroupInstalled(ArrayList families, PartCollection installedPartList, DRARATEC.Domain.Component.IComponent* pConfig)
        {
            foreach (System.IntPtr pChild in pConfig->GetObject().m_children)
            {
                // A fresh collection for each child serves only as a test. The child itself is
                // added once when any of its own children match, and the matches are not added.
                PartCollection contained = new PartCollection();
                GetInstalledOption(families, contained, (DRARATEC.Domain.Component.IComponent*)pChild);
                if (contained.Count > 0)
                    installedPartList.Add((DRARATEC.Domain.Component.IComponent*)pChild);
            }
        }

        // The quote document; created on first use.
        public static unsafe DRARATEC.Infrastructure.Base.IDocument* GetDoc()
        {
            // Created once through Module.NewObject; every later call returns the same pointer.
            if (m_pDoc == null)
                m_pDoc = (DRARATEC.Infrastructure.Base.IDocument*)Module.NewObject(new DRARATEC.Infrastructure.Base.DocumentObject());
            return m_pDoc;
        }
    }
}
