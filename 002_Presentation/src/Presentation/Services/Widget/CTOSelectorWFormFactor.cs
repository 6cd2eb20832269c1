using System;
using System.Windows.Forms;

namespace DRARATEC.Presentation.Services.Widget
{
	internal partial class CTOSelectorW
	{
		public CTOSelectorW()
		{
			Initialize();
			RegisterHandlers();
			// The form factors arrive as CatalogData: show the description, select by ID.
			m_formFactorComboBox.DisplayMember = "Description";
			m_formFactorComboBox.ValueMember = "ID";
		}

		// A new list of form factors starts on its first one.
		private void On_FormFactorDataSourceChanged(object sender, EventArgs e)
		{
			if (m_formFactorComboBox.Items.Count > 0 && m_formFactorComboBox.SelectedIndex < 0)
				m_formFactorComboBox.SelectedIndex = 0;
		}
	}
}
