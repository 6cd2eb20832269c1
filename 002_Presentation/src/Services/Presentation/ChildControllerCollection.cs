/*
 * Typed list of ChildController entries built on CollectionBase. Contains, IndexOf and Remove
 * match by reference, because ChildController does not override Equals.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal class ChildControllerCollection : System.Collections.CollectionBase
	{
		public ChildControllerCollection()
		{
		}

		/// <summary>
		/// Returns the zero-based index of the new entry; duplicates are allowed.
		/// </summary>
		public int Add(ChildController childController)
		{
			return List.Add(childController);
		}
		public int IndexOf(ChildController childController)
		{
			return List.IndexOf(childController);
		}
		public void Insert(int index, ChildController childController)
		{
			List.Insert(index,childController);
		}
		/// <summary>
		/// CollectionBase throws ArgumentException when the entry is not in the list.
		/// </summary>
		public void Remove(ChildController childController)
		{
			List.Remove(childController);
		}
		public bool Contains(ChildController childController)
		{
			return List.Contains(childController);
		}

		protected override void OnInsert(int index, object value)
		{
		}
		protected override void OnRemove(int index, object value)
		{
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}
		protected override void OnValidate(object value)
		{
		}
	}
}
