/*
 * Manages the RAID options panel: each storage section has a check box and, for internal storage
 * and tape, a combo box. Hiding or showing a section updates m_HiddenControls, recomputes which
 * group boxes still hold a visible section, and lays out the remaining boxes in order. Check-box
 * and combo changes are sent out as outgoing MVC events. Incoming update events registered in
 * RegisterEvents set those controls back from model data. Internal and external tape share one
 * check box and combo, so two flags track each source and the tape check is cleared only when
 * neither is selected.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;
	internal partial class RaidW : PanelW
	{
		/// <summary>
		/// Hides a section's own controls first, then any group box whose sections are now all
		/// hidden, then re-lays out. Hiding internal, external and fibre channel in turn hides the
		/// disk storage box only after the third call.
		/// </summary>
		public void HideRaidSection(RaidSection raidSection)
		{
			switch(raidSection)
			{
				case RaidSection.INTERNAL_STORAGE:
					HideControl(this.m_internalStorageCheck);
					this.m_internalStorageRaidCombo.Hide();
					break;

				case RaidSection.EXTERNAL_STORAGE:
					HideControl(this.m_externalStorageCheck);
					break;

				case RaidSection.FIBRE_CHANNEL:
					HideControl(this.m_fCCheck);
					break;

				case RaidSection.TAPE_DRIVE:
					HideControl(this.m_tapeCheck);
					this.m_tapeCombo.Hide();
					break;

				case RaidSection.BC_EXPANSION:
					HideControl(this.m_bcExpansionCheck);
					break;
			}

			// Check if Backup Storage Sub-Section needs to be hided. 
			if (m_HiddenControls.Contains(this.m_tapeCheck) && !m_HiddenControls.Contains(this.m_groupBoxBackupStorage))
			{
				HideControl(m_groupBoxBackupStorage);
			}

			// Check if Disk Storage Sub-Section needs to be hided. 
			if (m_HiddenControls.Contains(this.m_externalStorageCheck) && m_HiddenControls.Contains(this.m_internalStorageCheck) && m_HiddenControls.Contains(this.m_fCCheck) && !m_HiddenControls.Contains(this.m_groupBoxDiskStorage))
			{
				HideControl(m_groupBoxDiskStorage);
			}

			// Check if BC Expansion Sub-Section needs to be hided. 
			if (m_HiddenControls.Contains(this.m_bcExpansionCheck) && !m_HiddenControls.Contains(this.m_groupBoxPCIOption))
			{
				HideControl(m_groupBoxPCIOption);
			}

			// Runs after the group boxes are settled, so the grid counts only the boxes still
			// showing.
			RearrangeGroupBoxes();
		}

		/// <summary>
		/// Mirrors HideRaidSection. A group box comes back as soon as one of its sections is
		/// visible again. Showing fibre channel after all three disk sections were hidden restores
		/// the disk storage box.
		/// </summary>
		public void ShowRaidSection(RaidSection raidSection)
		{
			switch(raidSection)
			{
				case RaidSection.INTERNAL_STORAGE:
					ShowControl(this.m_internalStorageCheck);
					this.m_internalStorageRaidCombo.Show();
					break;

				case RaidSection.EXTERNAL_STORAGE:
					ShowControl(this.m_externalStorageCheck);
					break;

				case RaidSection.FIBRE_CHANNEL:
					ShowControl(this.m_fCCheck);
					break;

				case RaidSection.TAPE_DRIVE:
					ShowControl(this.m_tapeCheck);
					this.m_tapeCombo.Show();
					break;

				case RaidSection.BC_EXPANSION:
					ShowControl(this.m_bcExpansionCheck);
					break;
			}

			// Check if Backup Storage Sub-Section needs to be showed. 
			if (!m_HiddenControls.Contains(this.m_tapeCheck) &&  m_HiddenControls.Contains(m_groupBoxBackupStorage))
			{
				ShowControl(m_groupBoxBackupStorage);
			}

			// Check if Disk Storage Sub-Section needs to be showed. 
			if (!m_HiddenControls.Contains(this.m_externalStorageCheck) ||  !m_HiddenControls.Contains(this.m_internalStorageCheck)  || !m_HiddenControls.Contains(this.m_fCCheck))
			{
				if (m_HiddenControls.Contains(m_groupBoxDiskStorage))
				{
					ShowControl(m_groupBoxDiskStorage);

				}
			}

			// Check if BC Expansion Sub-Section needs to be showed. 
			if (!m_HiddenControls.Contains(this.m_bcExpansionCheck) &&  m_HiddenControls.Contains(m_groupBoxPCIOption))
			{
				ShowControl(m_groupBoxPCIOption);
			}

			RearrangeGroupBoxes();

		}

		/// <summary>
		/// Besides reporting the new state, this enables the RAID type combo only while internal
		/// storage is checked.
		/// </summary>
		protected void InternalStorageCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_internalStorageCheck.Checked == true)
			{
				m_internalStorageRaidCombo.Enabled = true;
				FireEvent(MenuCmdEvents.SET_ADD_INTERNAL_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , true));
			}
			else //Not checked
			{			
				m_internalStorageRaidCombo.Enabled = false;
				FireEvent(MenuCmdEvents.SET_ADD_INTERNAL_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , false));
			}
		}

		/// <summary>
		/// Sends the check box state as a PROPERTY_BOOL outgoing event; unlike the internal storage
		/// handler, it changes no other control.
		/// </summary>
		protected void ExternalStorageCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_externalStorageCheck.Checked == true)
			{
				FireEvent(MenuCmdEvents.SET_ADD_EXTERNAL_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , true));
			}
			else //Not checked
			{	
				FireEvent(MenuCmdEvents.SET_ADD_EXTERNAL_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , false));
			}
		}

		protected void FCCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_fCCheck.Checked == true)
			{
				FireEvent(MenuCmdEvents.SET_ADD_FC_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , true));
			}
			else //Not checked
			{	
				FireEvent(MenuCmdEvents.SET_ADD_FC_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , false));
			}
		}
		
		protected void BCExpansionCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_bcExpansionCheck.Checked == true)
			{
				FireEvent(MenuCmdEvents.SET_ADD_BC_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , true));
			}
			else //Not checked
			{	
				FireEvent(MenuCmdEvents.SET_ADD_BC_STORAGE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL , false));
			}
		}

		/// <summary>
		/// The handlers are keyed by event id, so each incoming update reaches the matching On...
		/// method below. The m_blockEvents flag is reset once all of them are registered.
		/// </summary>
		protected void RegisterEvents()
		{
			RegisterHandler(MenuCmdEvents.UPDATE_RAID_LIST_EVENT, new EventProcessor(this.OnUpdateRaidList));
			RegisterHandler(MenuCmdEvents.UPDATE_RAID_TYPE_SELECTED_EVENT, new EventProcessor(this.OnUpdateRaidTypeSelected));
			RegisterHandler(MenuCmdEvents.INTERNAL_STORAGE_SELECTED_EVENT, new EventProcessor(this.OnUpdateInternalStorageSelected));
			RegisterHandler(MenuCmdEvents.EXTERNAL_STORAGE_SELECTED_EVENT, new EventProcessor(this.OnUpdateExternalStorageSelected));
			RegisterHandler(MenuCmdEvents.UPDATE_FC_STORAGE_SELECTED_EVENT, new EventProcessor(this.OnUpdateFCStorageSelected));
			RegisterHandler(MenuCmdEvents.UPDATE_BC_STORAGE_SELECTED_EVENT, new EventProcessor(this.OnUpdateBCExpansionSelected));
			RegisterHandler(MenuCmdEvents.INTERNAL_TAPE_SELECTED_EVENT, new EventProcessor(this.OnUpdateInternalTapeSelected));
			RegisterHandler(MenuCmdEvents.EXTERNAL_TAPE_SELECTED_EVENT, new EventProcessor(this.OnUpdateExternalTapeSelected));

			m_blockEvents = false;

		}

		/// <summary>
		/// Acts only on DATA_COLLECTION data, which is cast to ArrayList. Visible is false whenever
		/// the panel or any parent is hidden, so a list arriving then is dropped. A non-empty list
		/// becomes the combo's DataSource; an empty list hides the combo and leaves its old binding
		/// in place.
		/// </summary>
		protected void OnUpdateRaidList(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.DATA_COLLECTION)
			{
				ArrayList itemList;
				itemList = (ArrayList)args.GetData();
				if(this.m_internalStorageCheck.Visible == true)
				{
					if(itemList.Count > 0)
					{
						this.m_internalStorageRaidCombo.Visible = true;
						this.m_internalStorageRaidCombo.DataSource = itemList;
					}
					else
					{
						this.m_internalStorageRaidCombo.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Sends SelectedValue, which is the bound item's value member when one is set, as the new
		/// RAID type.
		/// </summary>
		protected void RaidTypeComboBoxChanged(object sender, System.EventArgs e)
		{
			MVCArgs args = new MVCArgs();
			args.SetEventType ((int)MVC_EVENT.EVENT_OUTGOING);
			args.SetDataType (DataType.DATA_COLLECTION);
			args.SetData(m_internalStorageRaidCombo.SelectedValue);
			FireEvent (MenuCmdEvents.SET_RAID_TYPE_EVENT, this, args);
		}

		/// <summary>
		/// Convert.ToInt32 gives 0 for null and throws for text that is not numeric. The id is
		/// applied as SelectedValue only while the combo is visible.
		/// </summary>
		protected void OnUpdateRaidTypeSelected(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.DATA_COLLECTION)
			{
				if(this.m_internalStorageRaidCombo.Visible == true)
				{
					int id = Convert.ToInt32 (args.GetData());
					this.m_internalStorageRaidCombo.SelectedValue = id;
				}
			}
		}

		/// <summary>
		/// Sets the check box from model data, which raises InternalStorageCheck_CheckedChanged
		/// whenever the value actually changes.
		/// </summary>
		protected void OnUpdateInternalStorageSelected(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				if(this.m_internalStorageCheck.Visible == true)
				{
					bool selected = Convert.ToBoolean (args.GetData());
					this.m_internalStorageCheck.Checked = selected;
				}
			}
		}

		protected void OnUpdateExternalStorageSelected(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				
				if(this.m_externalStorageCheck.Visible == true)
				{
					bool selected = Convert.ToBoolean (args.GetData());
					this.m_externalStorageCheck.Checked = selected;
				}
			}
		}

		protected void OnUpdateFCStorageSelected(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				if(this.m_fCCheck.Visible == true)
				{
					bool selected = Convert.ToBoolean (args.GetData());
					this.m_fCCheck.Checked = selected;
				}
			}
		}

		protected void OnUpdateBCExpansionSelected(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				if(this.m_bcExpansionCheck.Visible == true)
				{
					bool selected = Convert.ToBoolean (args.GetData());
					this.m_bcExpansionCheck.Checked = selected;
				}
			}
		}

		/// <summary>
		/// Both tape selections go through one combo, so the event logic lives in FireTapeEvents.
		/// </summary>
		protected void ComboTape_SelectedIndexChanged(object sender, EventArgs e)
		{
			FireTapeEvents();
		}

		/// <summary>
		/// Tape controls are changed with m_blockEvents set to true and cleared at the end. A
		/// selection is applied only if m_addInternalTape allows it. A deselection clears the check
		/// box only when the external flag is also false: with both selected, deselecting internal
		/// leaves the tape checked.
		/// </summary>
		protected void OnUpdateInternalTapeSelected(IMVCComponent source, MVCArgs args)
		{
			BlockEvents(true);
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				bool selected = Convert.ToBoolean (args.GetData());
				if(this.m_tapeCombo.Visible == true)
				{
					if(selected == true && m_addInternalTape == true) // Raid12
					{
						this.m_tapeCombo.Enabled = true;
						this.m_tapeCheck.Checked = true;
						m_internalTapeSelected = true;
						m_tapeCombo.SelectedIndex = m_internalTapeIndex;
					}
					else // Raid16
					{
						m_internalTapeSelected = false;
						if (m_externalTapeSelected ==  false)
						{
							m_tapeCheck.Checked = false;
							this.m_tapeCombo.Enabled = false;
						}
					}
				}
			}
			BlockEvents(false);
		}

		/// <summary>
		/// Same as the internal handler with the roles swapped, except that it does not require the
		/// tape combo to be visible before changing it.
		/// </summary>
		protected void OnUpdateExternalTapeSelected(IMVCComponent source, MVCArgs args)
		{
			BlockEvents(true);
			if(args.GetDataType() == DataType.PROPERTY_BOOL)
			{
				bool selected = Convert.ToBoolean (args.GetData());
				if(selected == true && m_addExternalTape == true) // Raid13
				{
					this.m_tapeCombo.Enabled = true;
					this.m_tapeCheck.Checked = true;
					m_externalTapeSelected = true;
					m_tapeCombo.SelectedIndex = m_externalTapeIndex;
				}
				else // Raid17
				{
					m_externalTapeSelected = false;
					if (m_internalTapeSelected ==  false)
					{
						this.m_tapeCombo.Enabled = false;
						this.m_tapeCheck.Checked = false;
					}
				}
			}
			BlockEvents(false);
		}

		/// <summary>
		/// Sizes the grid to the number of visible group boxes and places them in m_GroupBoxList
		/// order at positions 1, 2 and so on. With boxes [disk, backup, PCI] and backup hidden, the
		/// count is 2, disk goes to 1 and PCI to 2. With no visible boxes, the grid and placement
		/// are left untouched.
		/// </summary>
		protected void RearrangeGroupBoxes()
		{
			int activeGBCount = GetNumActiveGB();
			int row;
			IEnumerator enumGB;

			if(activeGBCount >= 1)
			{
				DefineGrid(activeGBCount, 1);
				
				enumGB = m_GroupBoxList.GetEnumerator();
				row = 1;
				if(enumGB.MoveNext())
				{
					do
					{
						GroupBox groupBox = enumGB.Current as GroupBox;
						if(!m_HiddenControls.Contains(groupBox))
						{
							PlaceItem(groupBox, 1, row);
							row++;
						}
					}
					while(enumGB.MoveNext());
				}
			}
		}

		/// <summary>
		/// Counts the entries of m_GroupBoxList that are not keys in m_HiddenControls; an empty
		/// list gives 0.
		/// </summary>
		protected int GetNumActiveGB()
		{
			IEnumerator enumGB;
			int count = 0;

			enumGB = m_GroupBoxList.GetEnumerator();
			if(enumGB.MoveNext())
			{
				do
				{
					if( !m_HiddenControls.Contains(enumGB.Current))
					{
						count++;
					}
				}while(enumGB.MoveNext());
			}
			return(count);
		}

		protected void BlockEvents( bool block)
		{
			m_blockEvents = block;
		}

		



	private GroupBox m_groupBoxDiskStorage;
	private GroupBox m_groupBoxBackupStorage;
	private GroupBox m_groupBoxPCIOption;
	private CheckBox m_fCCheck;
	private CheckBox m_externalStorageCheck;
	private CheckBox m_internalStorageCheck;
	private CheckBox m_bcExpansionCheck;
	private CheckBox m_tapeCheck;
	private System.Windows.Forms.ComboBox m_internalStorageRaidCombo;
	private System.Windows.Forms.ComboBox m_tapeCombo;
	/// <summary>
	/// These two flags record which tape sources are currently selected; together they decide
	/// whether the shared tape check box may be cleared.
	/// </summary>
	private bool m_internalTapeSelected;
	private bool m_externalTapeSelected;
	/// <summary>
	/// These two flags gate whether an incoming selection may enable the tape controls for that
	/// source.
	/// </summary>
	private bool m_addInternalTape;
	private bool m_addExternalTape;
	private bool m_blockEvents;
	/// <summary>
	/// Positions in m_tapeCombo that are selected when internal or external tape is chosen.
	/// </summary>
	private int m_internalTapeIndex;
	private int m_externalTapeIndex;
	/// <summary>
	/// Its order sets the layout order of the group boxes in RearrangeGroupBoxes.
	/// </summary>
	private ArrayList m_GroupBoxList;
	// The boxes hidden; Visible reads false for each of them until the page is shown
	private Hashtable m_HiddenControls;

	}
}
