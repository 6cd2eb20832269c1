/*
 * Builds the RAID and storage page as three group boxes (disk storage, backup storage, PCI
 * option), whose check boxes are added with their change handlers, then passes each storage
 * section the model lacks to HideRaidSection. The tape check box and tape combo together decide
 * the tape choice. FireTapeEvents always sends both the internal and the external tape event, so
 * the model gets both flags at once. It sends nothing while m_blockEvents is set. HideControl and
 * ShowControl keep m_HiddenControls in step with what they hide and show.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;

	internal partial class RaidW
	{
		public RaidW()
		{
			// The controls and their handlers are built before events are registered.
			Initialize();
			RegisterEvents();
		}

		// Disk storage (internal with its RAID type, external, FC), backup storage (tape) and the PCI option (BladeCenter expansion).
		private void Initialize()
		{
			m_internalStorageCheck = NewCheckBox("Add internal storage", 24, new EventHandler(InternalStorageCheck_CheckedChanged));
			m_internalStorageRaidCombo = new ComboBox();
			m_internalStorageRaidCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_internalStorageRaidCombo.DisplayMember = "Description";
			m_internalStorageRaidCombo.ValueMember = "Type";
			// Indented under the internal storage check box, whose top is 24; Description and Type
			// are read from whatever items the combo is later given.
			m_internalStorageRaidCombo.SetBounds(36, 50, 180, 24);
			m_internalStorageRaidCombo.Enabled = false;
			m_internalStorageRaidCombo.SelectedIndexChanged += new EventHandler(RaidTypeComboBoxChanged);
			m_externalStorageCheck = NewCheckBox("Add external storage", 84, new EventHandler(ExternalStorageCheck_CheckedChanged));
			m_fCCheck = NewCheckBox("Add FC storage", 114, new EventHandler(FCCheck_CheckedChanged));
			m_groupBoxDiskStorage = NewGroupBox("Disk Storage", new Control[] { m_internalStorageCheck, m_internalStorageRaidCombo, m_externalStorageCheck, m_fCCheck });

			m_tapeCheck = NewCheckBox("Add tape", 24, new EventHandler(TapeCheck_CheckedChanged));
			m_tapeCombo = new ComboBox();
			m_tapeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_tapeCombo.Items.AddRange(new object[] { "Internal tape drive", "External tape library" });
			// FireTapeEvents compares SelectedIndex with these two indices, so they must follow
			// the order of the items added above.
			m_internalTapeIndex = 0;
			m_externalTapeIndex = 1;
			// The selection is set before the SelectedIndexChanged handler is attached a few lines
			// below, so building the combo fires no tape event.
			m_tapeCombo.SelectedIndex = m_internalTapeIndex;
			m_tapeCombo.Enabled = false;
			m_tapeCombo.SetBounds(36, 50, 180, 24);
			m_tapeCombo.SelectedIndexChanged += new EventHandler(ComboTape_SelectedIndexChanged);
			m_groupBoxBackupStorage = NewGroupBox("Backup Storage", new Control[] { m_tapeCheck, m_tapeCombo });

			m_bcExpansionCheck = NewCheckBox("Add BladeCenter expansion", 24, new EventHandler(BCExpansionCheck_CheckedChanged));
			m_groupBoxPCIOption = NewGroupBox("PCI Option", new Control[] { m_bcExpansionCheck });

			// The three group boxes go to RearrangeGroupBoxes in the order disk, backup, PCI.
			m_GroupBoxList = new ArrayList();
			m_GroupBoxList.Add(m_groupBoxDiskStorage);
			m_GroupBoxList.Add(m_groupBoxBackupStorage);
			m_GroupBoxList.Add(m_groupBoxPCIOption);
			// Keyed by control: HideControl stores true and ShowControl removes the key, so a
			// control has an entry only while these helpers have it hidden.
			m_HiddenControls = new Hashtable();
			RearrangeGroupBoxes();
		}

		// Only the boxes of the storage sections the configuration's model has; the tape choices follow the model too.
		public void SetModelSections(ArrayList sections)
		{
			// The backup box is hidden only when neither tape section is present. For example,
			// sections holding only INTERNAL_TAPE keep the box, with m_addInternalTape true and
			// m_addExternalTape false.
			m_addInternalTape = sections.Contains(SectionType.INTERNAL_TAPE);
			m_addExternalTape = sections.Contains(SectionType.EXTERNAL_TAPE);
			if (!sections.Contains(SectionType.INTERNAL_STORAGE))
				HideRaidSection(RaidSection.INTERNAL_STORAGE);
			if (!sections.Contains(SectionType.EXTERNAL_STORAGE))
				HideRaidSection(RaidSection.EXTERNAL_STORAGE);
			if (!sections.Contains(SectionType.FC_STORAGE))
				HideRaidSection(RaidSection.FIBRE_CHANNEL);
			if (!m_addInternalTape && !m_addExternalTape)
				HideRaidSection(RaidSection.TAPE_DRIVE);
			if (!sections.Contains(SectionType.BC_EXPANSION))
				HideRaidSection(RaidSection.BC_EXPANSION);
		}

		private void HideControl(Control control)
		{
			control.Hide();
			// The indexer sets the value, so hiding a control twice leaves one entry rather than
			// throwing as Add would.
			m_HiddenControls[control] = true;
		}

		private void ShowControl(Control control)
		{
			control.Show();
			// Removing a key that is absent does nothing, so showing a control that was never
			// hidden leaves the table unchanged.
			m_HiddenControls.Remove(control);
		}

		private CheckBox NewCheckBox(string text, int top, EventHandler changed)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.Text = text;
			// Every check box sits at x 16 and is 220 wide and 24 high; only the top differs, so
			// the tops 24, 84 and 114 stack the disk check boxes.
			checkBox.SetBounds(16, top, 220, 24);
			checkBox.CheckedChanged += changed;
			return checkBox;
		}

		private GroupBox NewGroupBox(string text, Control[] controls)
		{
			GroupBox groupBox = new GroupBox();
			groupBox.Text = text;
			groupBox.Controls.AddRange(controls);
			return groupBox;
		}

		private void TapeCheck_CheckedChanged(object sender, EventArgs e)
		{
			// The combo is usable only while tape is checked, and both tape events follow every
			// toggle.
			m_tapeCombo.Enabled = m_tapeCheck.Checked;
			FireTapeEvents();
		}

		// The tape choice: internal or external while the box is checked, neither when it is cleared.
		// Held back while the model's answer is applied.
		private void FireTapeEvents()
		{
			if (m_blockEvents)
				return;
			// For example, the box checked with index 1 gives internalTape false and externalTape
			// true; the box cleared gives both false, whatever the combo shows.
			bool internalTape = m_tapeCheck.Checked && m_tapeCombo.SelectedIndex == m_internalTapeIndex;
			bool externalTape = m_tapeCheck.Checked && m_tapeCombo.SelectedIndex == m_externalTapeIndex;
			FireEvent(MenuCmdEvents.SET_ADD_INTERNAL_TAPE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL, internalTape));
			FireEvent(MenuCmdEvents.SET_ADD_EXTERNAL_TAPE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_BOOL, externalTape));
		}
	}
}
