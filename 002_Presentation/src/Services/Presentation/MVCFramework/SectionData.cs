/*
 * Holds the data behind one section: its parts, a pointer to its message list and a list of
 * installed items. Each is filled through its setter and is null until set.
 */
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal class SectionData : SectionBase
	{
		protected PartCollection m_parts;
		/// <summary>
		/// Stored and returned as the same raw pointer; nothing in this class reads through it.
		/// </summary>
		protected unsafe ColumnInfo* m_messageList;
		protected System.Collections.ArrayList m_installedList;

		public SectionData(SectionType sectionType) : base(sectionType)
		{
		}

		public PartCollection GetParts()
		{
			return m_parts;
		}
		public void SetParts(PartCollection parts)
		{
			m_parts=parts;
		}
		public unsafe ColumnInfo* GetMessageList()
		{
			return m_messageList;
		}

		public unsafe void SetMessageList(ColumnInfo* messageList)
		{
			m_messageList=messageList;
		}

		public void SetInstalledInfoCollection(System.Collections.ArrayList  installedList)
		{
			m_installedList = installedList;
		}

		public System.Collections.ArrayList   GetInstalledInfoCollection()
		{
			return m_installedList;
		}
	}
}
