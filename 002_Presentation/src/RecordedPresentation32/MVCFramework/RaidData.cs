/*
 * Immutable pair of a RAID type code and its name; Description returns the name and Type returns
 * the code.
 */
using System;

namespace DRARATEC.Presentation.Services.MVCFramework
{
	class RaidData
	{
		public RaidData( int raidType, string raidName)
		{
			m_raidType = raidType;
			m_raidName = raidName;
		}

		public string Description
		{
			get
			{
				return this.m_raidName;
			}
		}


		public int Type
		{
			get
			{
				return this.m_raidType;
			}
		}
		
		private int m_raidType;
		private string m_raidName;
	}

}
