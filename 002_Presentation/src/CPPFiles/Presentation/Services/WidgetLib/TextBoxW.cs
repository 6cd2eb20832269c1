/*
 * Shows additional info as a read-only rich text box under a bold title label. Initialize builds
 * both controls, docks them and registers On_UpdateAddInfo for ADDITIONAL_INFO_EVENT; that handler
 * passes a SectionData's message list to SetMessages. SetTitle and GetTitle only store and return
 * m_sTitle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;
	internal partial class TextBoxW : PanelW
	{
		public void Initialize()
		{
			this.m_WidgetImpl = new WidgetImpl();
			this.m_richTextBox = new RichTextBox();
			this.m_titleLbl = new Label();
			// Layout is suspended while docking and sizes are set, so the panel is laid out only
			// once at ResumeLayout.
			SuspendLayout();
			// 
			// label1 - m_titleLbl
			// 
			this.m_titleLbl.Dock = DockStyle.Top;
			Point ptLabel1Location = new Point(0,0);
			this.m_titleLbl.Location = ptLabel1Location;
			this.m_titleLbl.Name = "label1";
			Size labelSize = new Size(384,16);
			this.m_titleLbl.Size = labelSize;
			this.m_titleLbl.TabIndex = 0;
			this.m_titleLbl.Text = "Additional Info:";
			this.m_titleLbl.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// richTextBox1 - m_richTextBox
			// 
			this.m_richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			Point ptRichtTextBListLoc = new Point(0, 16);
			this.m_richTextBox.Location = ptRichtTextBListLoc;
			this.m_richTextBox.Name = "richTextBox1";
			Size richTextSize = new Size(384, 160);
			this.m_richTextBox.Size = richTextSize;
			this.m_richTextBox.TabIndex = 1;
			this.m_richTextBox.ReadOnly = true;
			this.m_richTextBox.AcceptsTab = true;
			this.m_richTextBox.ReadOnly = true;
			// WinForms docks later-added controls first, so adding the fill box before the label
			// lets the label take its top strip and the text box fill the rest.
			this.Controls.Add(this.m_richTextBox);
			this.Controls.Add(this.m_titleLbl);
			ResumeLayout(false);
			this.RegisterHandler(MenuCmdEvents.ADDITIONAL_INFO_EVENT, new EventProcessor(this.On_UpdateAddInfo));
		}
		public override void LoadWidget()
		{
		}
		public unsafe void On_UpdateAddInfo(IMVCComponent sender, MVCArgs args)
		{
			// Only SECTION_DATA_INFO payloads are cast to SectionData; others are ignored.
			if(args.GetDataType() == DataType.SECTION_DATA_INFO)
			{
				SectionData sectionData = ((SectionData)(args.GetData()));
				this.SetMessages(sectionData.GetMessageList());
			}
		}
		/// <summary>
		/// Only stores the string; the label text set in Initialize is not changed.
		/// </summary>
		public void SetTitle(string sName)
		{
			this.m_sTitle = sName;
		}
		public string GetTitle()
		{
			return(this.m_sTitle);
		}
		private string m_sTitle;
		private WidgetImpl m_WidgetImpl;
		private System.Windows.Forms.RichTextBox m_richTextBox;
		private System.Windows.Forms.Label m_titleLbl;
	}
}
