/*
 * A CollectionBase list of IMVCComponent values that MVCArgs uses to record which components
 * consumed an event. Add returns the index from IList.Add. The empty OnInsert and OnValidate
 * overrides replace CollectionBase's null check, so nulls and duplicates are accepted.
 */
using System;
using System.Collections;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal class MVCComponentCollection : CollectionBase
    {
        public MVCComponentCollection()
        {
        }

        public int Add(IMVCComponent value)
        {
            return base.List.Add(value);
        }

        public int IndexOf(IMVCComponent value)
        {
            return base.List.IndexOf(value);
        }

        public void Insert(int index, IMVCComponent value)
        {
            base.List.Insert(index, value);
        }

        public void Remove(IMVCComponent value)
        {
            base.List.Remove(value);
        }

        public bool Contains(IMVCComponent value)
        {
            return base.List.Contains(value);
        }

        protected override void OnInsert(int index, object value)
        {
        }

        protected override void OnValidate(object value)
        {
        }
    }
}
