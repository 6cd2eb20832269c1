namespace DRARATEC.Presentation.Services.Widget
{
	internal partial class TextBoxW
	{
		// Writes the section's messages under "Additional Info:".
		public unsafe void SetMessages(DRARATEC.Services.Database.ColumnInfo* messageList)
		{
			m_richTextBox.Clear();
			foreach (string message in messageList->GetObject())
				m_richTextBox.AppendText(message + "\n");
		}
	}
}
