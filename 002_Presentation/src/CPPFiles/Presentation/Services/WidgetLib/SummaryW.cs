/*
 * Builds the configuration summary panel, which holds a title, an editable config name and a
 * four-column list view laid out on a grid in Initialize. Incoming UPDATE_SUMMARY_EVENT data is
 * passed on to SetSummary, and CONFIGNAME_UPDATE_EVENT overwrites the name box. Leaving the name
 * box sends its text out as SUMMARY_CONFIGNAME_CHANGED_EVENT. m_compInfoList holds CompInfo rows
 * that GetSavedPart searches by part number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.MVCFramework;
	/// <summary>
	/// One summary row: the price is kept both as display text and as a decimal, next to the
	/// quantity and total.
	/// </summary>
	internal class CompInfo 
	{
		public string Description;
		public string PartNumber;
		public string sPrice;
		public int Quantity;
		public decimal Total;
		public decimal dPrice;
	}
	public partial class SummaryW : PanelW
	{
		public void RegisterEvents()
		{
			RegisterHandler(MenuCmdEvents.UPDATE_SUMMARY_EVENT, new EventProcessor(this.OnUpdateSummary));
			RegisterHandler(MenuCmdEvents.CONFIGNAME_UPDATE_EVENT, new EventProcessor(this.OnUpdateConfigName));
		}

		public string GetConfigName()
		{
			return configName.Text;
		}

		/// <summary>
		/// Must run before RegisterEvents delivers updates, because the handlers use configName and
		/// m_compInfoList created here. The name starts as "Config1" until an update or edit
		/// replaces it.
		/// </summary>
		public void Initialize()
		{
			DefineGrid(10,12);
			m_compInfoList = new ArrayList();
			
			configName = new TextBox();
			configName.BorderStyle = BorderStyle.Fixed3D;
			configName.Text = "Config1";
			// Edits are reported only when focus leaves the box, not on each keystroke.
			configName.Leave += new EventHandler(configName_Leave);

			titleLabel = new Label();
			titleLabel.TextAlign = ContentAlignment.TopCenter;
			titleLabel.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			titleLabel.Text = "System Configuration:";
			// 
			// m_listView
			// 
			m_listView = new ListView();
			m_listView.FullRowSelect = true;
			m_listView.Scrollable = true;
			m_listView.View = View.Details;
			m_listView.BorderStyle = BorderStyle.Fixed3D;
			m_listView.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			m_listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom| AnchorStyles.Left | AnchorStyles.Right;
			// PartNumber
			//
			this.pnCol = new ColumnHeader();
			this.pnCol.Text = "Part Number";
			this.pnCol.Width = 80;
			//
			// Description 
			//
			this.descCol = new ColumnHeader();
			this.descCol.Text = "Description";
			this.descCol.Width = 450;
			//
			// Quantity 
			//
			this.compQtyCol = new ColumnHeader();
			this.compQtyCol.Text = "Quantity";
			this.compQtyCol.TextAlign = HorizontalAlignment.Right;
			this.compQtyCol.Width = 100;
			//
			// Price 
			//
			this.priceCol = new ColumnHeader();
			this.priceCol.Text = "Price";
			this.priceCol.TextAlign = HorizontalAlignment.Right;
			this.priceCol.Width = 100;
			
			// Add them to the ListView's Columns collection
			
			this.m_listView.Columns.Add(this.pnCol);
			this.m_listView.Columns.Add(this.descCol);
			this.m_listView.Columns.Add(this.compQtyCol);
			this.m_listView.Columns.Add(priceCol);

			PlaceItem(titleLabel, 1, 1, 3, 1, true);
			PlaceItem(configName, 1, 4, 2, 1, true);
			PlaceItem(m_listView, 2, 1, 10, 10, true);
		}

		/// <summary>
		/// Scans the whole list with an ordinal-insensitive CompareTo and does not stop early, so
		/// with duplicate part numbers the last match wins. The result is null when nothing matches
		/// or the list is empty.
		/// </summary>
		private CompInfo GetSavedPart(IPart part)
		{
			IEnumerator compEnum;
			CompInfo compInfo, savedPart;
			savedPart = null;

			compEnum = m_compInfoList.GetEnumerator();
			if(compEnum.MoveNext())
			{
				do
				{	
					compInfo = ((CompInfo)compEnum.Current);
					if(compInfo.PartNumber.CompareTo(part.get_PartNumber()) == 0)
					{
						savedPart = compInfo;
					}
				}
				while(compEnum.MoveNext());
			}
			return(savedPart);
		}

		private void OnUpdateSummary(IMVCComponent source, MVCArgs args)
		{
			// Only data of type 12 is handled; other types are ignored.
			if(args.GetDataType() == 12)
			{
				SectionData sectionData = ((SectionData)(args.GetData()));
				SetSummary (sectionData.GetParts(), sectionData.GetPriceType());
			}
		}

		private void OnUpdateConfigName(IMVCComponent source, MVCArgs args)
		{
			if(args.GetDataType() == DataType.PROPERTY_STRING)
			{
				// Setting Text here does not raise Leave, so a name pushed in from the model is
				// not echoed back out.
				string sConfigName = ((string)(args.GetData()));
				configName.Text = sConfigName;
			}
		}


		private void configName_Leave(object sender, EventArgs e)
		{
			MVCArgs args = new MVCArgs();
			args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
			args.SetDataType(DataType.PROPERTY_STRING);
			args.SetData(configName.Text);
			FireEvent (MenuCmdEvents.SUMMARY_CONFIGNAME_CHANGED_EVENT, this, args);
		}
		private int m_descLength;
		private ArrayList m_compInfoList;
		private ListView m_listView;
		private TextBox configName;
		private Label titleLabel;
		private ColumnHeader pnCol;
		private ColumnHeader descCol;
		private ColumnHeader compQtyCol;
		private ColumnHeader priceCol;
	}
}
