/*
 * Holds part entries in a CollectionBase list. Add overloads accept ready entries or wrap native
 * pointers: component pointers become ComponentPart and template pointers become TemplatePart,
 * optionally tagged with a target server ID. The list overloads walk a native linked list and wrap
 * the pointer found in each node. CopyCollection appends this collection's entries to another
 * collection.
 */
using System;
using DRARATEC.Presentation.Views.NetDialogs;
using System.Collections;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class PartCollection : CollectionBase
    {
        public PartCollection()
        {
        }

        public int Add(IPartEntry partEntry)
        {
            base.List.Add(partEntry);
            // Returns the count after adding, not the index, so adding to an empty collection
            // returns 1; every Add overload here follows this rule.
            return base.Count;
        }

        public int Add(CCategory category)
        {
            base.List.Add(category);
            return base.Count;
        }

        public int Add(IPart part)
        {
            base.List.Add(part);
            return base.Count;
        }

        public unsafe int Add(DRARATEC.Services.Database.CTComponent* pTComponent, string sTargetServerId)
        {
            // Each call wraps the pointer in a new TemplatePart, so adding the same pointer twice
            // gives two distinct entries.
            IPart onePart = new TemplatePart(pTComponent);
            base.List.Add(onePart);
            onePart.set_TargetServerId(sTargetServerId);
            return base.Count;
        }

        public unsafe int Add(DRARATEC.Services.Database.CTComponent* pTComponent)
        {
            IPart onePart = new TemplatePart(pTComponent);
            base.List.Add(onePart);
            return base.Count;
        }

        public unsafe int Add(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            IPart part = new ComponentPart(pComponent);
            base.List.Add(part);
            return base.Count;
        }

        public unsafe int Add(ae* pComponentList)
        {
            // The list's first position is the int at offset 4; zero means an empty list, and then
            // nothing is added and the current count is returned.
            __POSITION* current = (__POSITION*)(*(int*)((byte*)pComponentList + 4));
            if (current != null)
            {
                do
                {
                    CPtrList.CNode* cNodePtr = (CPtrList.CNode*)current;
                    // The next position is the first int of the node and is read before wrapping;
                    // the element pointer is the int at offset 8 of the same node.
                    current = (__POSITION*)(*(int*)current);
                    IPart part = new ComponentPart((DRARATEC.Domain.Component.IComponent*)(*(int*)((byte*)cNodePtr + 8)));
                    base.List.Add(part);
                }
                while (current != null);
            }
            return base.Count;
        }

        public unsafe int Add(af* pTComponentList, string sTargetServerId)
        {
            __POSITION* current = (__POSITION*)(*(int*)((byte*)pTComponentList + 4));
            if (current != null)
            {
                do
                {
                    CPtrList.CNode* cNodePtr = (CPtrList.CNode*)current;
                    current = (__POSITION*)(*(int*)current);
                    IPart onePart = new TemplatePart((DRARATEC.Services.Database.CTComponent*)(*(int*)((byte*)cNodePtr + 8)));
                    // Every template part taken from the list gets the same target server ID.
                    onePart.set_TargetServerId(sTargetServerId);
                    base.List.Add(onePart);
                }
                while (current != null);
            }
            return base.Count;
        }

        public unsafe int Add(af* pTComponentList)
        {
            __POSITION* current = (__POSITION*)(*(int*)((byte*)pTComponentList + 4));
            if (current != null)
            {
                do
                {
                    CPtrList.CNode* cNodePtr = (CPtrList.CNode*)current;
                    current = (__POSITION*)(*(int*)current);
                    IPart tpart = new TemplatePart((DRARATEC.Services.Database.CTComponent*)(*(int*)((byte*)cNodePtr + 8)));
                    base.List.Add(tpart);
                }
                while (current != null);
            }
            return base.Count;
        }

        public bool Contains(IPartEntry partEntry)
        {
            return base.List.Contains(partEntry);
        }

        public int IndexOf(IPartEntry partEntry)
        {
            return base.List.IndexOf(partEntry);
        }

        public void Initialize()
        {
        }

        public void Insert(int index, IPartEntry partEntry)
        {
            base.List.Insert(index, partEntry);
        }

        public void Remove(IPartEntry partEntry)
        {
            base.List.Remove(partEntry);
        }

        /// <summary>
        /// Appends to copyPartCollection without clearing it, so entries already there stay and the
        /// same objects end up in both collections.
        /// </summary>
        public void CopyCollection(PartCollection copyPartCollection)
        {
            IEnumerator enumerator = this.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    IPartEntry part = (IPartEntry)enumerator.Current;
                    copyPartCollection.Add(part);
                }
                while (enumerator.MoveNext());
            }
        }
    }
}
