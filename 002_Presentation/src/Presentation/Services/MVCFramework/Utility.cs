using System.Collections;
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class Utility
    {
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
    }
}
