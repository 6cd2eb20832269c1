/*
 * Typed list of PartCollection objects built on CollectionBase; unlike ChildControllerCollection,
 * its Add returns the count rather than an index.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
    // Each entry is the current Entire Screen.

    public class CategoryCollection : System.Collections.CollectionBase
    {
        public CategoryCollection()
        {
        }

        /// <summary>
        /// Returns Count after adding, which is one more than the new entry's index: the first Add
        /// returns 1, the second 2.
        /// </summary>
        public int Add(DRARATEC.Presentation.Services.MVCFramework.PartCollection pCategory)
        {
            List.Add(pCategory);
            return Count;
        }

        public bool Contains(DRARATEC.Presentation.Services.MVCFramework.PartCollection part)
        {
            return List.Contains(part);
        }

        public int IndexOf(DRARATEC.Presentation.Services.MVCFramework.PartCollection part)
        {
            return List.IndexOf(part);
        }

        public void Initialize()
        {
        }

        public void Insert(int index, DRARATEC.Presentation.Services.MVCFramework.PartCollection part)
        {
            List.Insert(index, part);
        }

        /// <summary>
        /// Throws ArgumentException, from CollectionBase, if the part is not present.
        /// </summary>
        public void Remove(DRARATEC.Presentation.Services.MVCFramework.PartCollection part)
        {
            List.Remove(part);
        }
    }
}
