/*
 * Holds one section's orderable parts with a price type and decides whether two such lists are
 * equal. Price types are compared first. Then every entry here must pair one-to-one with an
 * unmatched entry on the other side: part entries are matched by ID, category entries by
 * description, and order is ignored. Utility.UpdatePartList calls this to decide whether a stored
 * section list has changed.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class CPartListInfo
    {
        private PartCollection m_orderableParts;
        private int m_priceType;

        public CPartListInfo()
        {
            // Two fresh instances compare equal: both have price type 1 and empty collections, and
            // nothing is left over in the copy.
            m_priceType = 1;
            m_orderableParts = new PartCollection();
        }

        public void SetPartCollection(PartCollection orderableParts)
        {
            m_orderableParts = orderableParts;
        }

        public void SetPriceType(int priceType)
        {
            m_priceType = priceType;
        }

        public bool IsSamePartListInfo(CPartListInfo partListInfo)
        {
            // Starts true, so an empty list here with an empty other list returns true.
            bool sameList = true;
            if (partListInfo.GetPriceType() != m_priceType)
                sameList = false;
            else
            {
                PartCollection partCollCopy = new PartCollection();
                // Compare each collection.
                PartCollection partColl = partListInfo.GetPartCollection();
                // A missing collection on the other side counts as a different list.
                if (partColl == null)
                    return false;
                // Matches are removed from partCollCopy, never from partColl. Each entry of the
                // other list can therefore pair with only one entry here, so duplicates must match
                // in number.
                partColl.CopyCollection(partCollCopy);
                // Go through the orderable parts.
                foreach (IPartEntry part1 in m_orderableParts)
                {
                    // Reset for each entry. If the inner loop finds no partner, the outer loop
                    // stops and the result is false.
                    sameList = false;

                    // Go through the CPartCollection.
                    foreach (IPartEntry part2 in partCollCopy)
                    {
                        // Compare objects.
                        if ((part1.get_EntryType() == EntryType.PartEntry) && (part2.get_EntryType() == EntryType.PartEntry))
                        {
                            // iPart1 holds the other list's entry and iPart2 holds this one's. The
                            // ID test is symmetric, so the swap does not change the result.
                            IPart iPart1 = (IPart)part2;
                            IPart iPart2 = (IPart)part1;
                            if (iPart1.get_ID() == iPart2.get_ID())
                            {
                                sameList = true;
                                partCollCopy.Remove(part2);
                                break;
                            }
                        }
                        else if ((part1.get_EntryType() == EntryType.CategoryEntry) && (part2.get_EntryType() == EntryType.CategoryEntry))
                        {
                            CCategory CFactory1 = (CCategory)(part2);
                            CCategory CFactory2 = (CCategory)(part1);
                            // An entry whose types differ, for example a part against a category,
                            // never matches.
                            if (CFactory1.get_Description() == CFactory2.get_Description())
                            {
                                sameList = true;
                                partCollCopy.Remove(part2);
                                break;
                            }
                        }
                    }
                    if (sameList == false)
                        break;
                }
                // Leftovers mean the other list is longer. For example, [A] against [A, B] leaves
                // B, so the result is false.
                if (partCollCopy.Count > 0)
                    sameList = false;
            }

            return sameList;
        }

        public PartCollection GetPartCollection()
        {
            return m_orderableParts;
        }

        public int GetPriceType()
        {
            return m_priceType;
        }
    }
}
