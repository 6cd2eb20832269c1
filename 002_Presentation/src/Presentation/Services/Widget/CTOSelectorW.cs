/*
 * A panel with one bold-labelled combo box for picking a form factor, wired into the MVC event
 * flow. LoadWidget raises GET_FORMFACTOR. An UPDATE_FORMFACTOR event carrying section data refills
 * the box with one entry per part. Choosing an entry raises FORMFACTOR_SELECTED with the selected
 * value. Initialize lays the label and box out on the panel grid, and RegisterHandlers links the
 * update event to its handler.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;


namespace DRARATEC.Presentation.Services.Widget
{
	using DRARATEC.Presentation.Services.Controller;
	using DRARATEC.Presentation.Services.MVCFramework;

	internal partial class  CTOSelectorW : PanelW
	{
		private Label m_FormFactorLabel;
		private ComboBox m_formFactorComboBox;

	/// <summary>
	/// Raises GET_FORMFACTOR with event type 2 and no data; RegisterHandlers maps UPDATE_FORMFACTOR
	/// to On_updateFormFactorListEvent, which fills the list.
	/// </summary>
	public override void  LoadWidget()
	{

		MVCArgs args = new MVCArgs();

		args.SetEventType(2);

		FireEvent(CTOSelectorCtr.GET_FORMFACTOR, this, args);
		
	}
	public void  On_updateFormFactorListEvent(IMVCComponent source, MVCArgs args)
	{

		// Only data type 12 carries a SectionData; any other payload is ignored and the list stays
		// as it was.
		if (args.GetDataType() == 12)
		{
			SectionData pSectionData 	= (SectionData)args.GetData();
			SetFormFactorList(pSectionData.GetParts() , pSectionData.GetPriceType() , pSectionData.GetNommType());
		}

		
	}

	private void Initialize()
	{
		DefineGrid(21,15);
		Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		CreateLabels();
		CreateLists();
	}
	private void RegisterHandlers()
	{
		RegisterHandler(CTOSelectorCtr.UPDATE_FORMFACTOR, new EventProcessor(On_updateFormFactorListEvent));
	}

	private void CreateLists()
	{
		m_formFactorComboBox	= new ComboBox();
		// DropDownList limits the user to the listed form factors, with no free-text entry.
		m_formFactorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;


		m_formFactorComboBox.SelectedIndexChanged  += new EventHandler(FormFactorComboBoxChanged);
		m_formFactorComboBox.DataSourceChanged += new EventHandler(On_FormFactorDataSourceChanged);

		PlaceItem(m_formFactorComboBox, 14, 4, 15, 1, true);
	}

	private void CreateLabels()
	{
		m_FormFactorLabel		= new Label();
		m_FormFactorLabel.Text	= "Form Factor:";
		m_FormFactorLabel.Font = new Font("Arial", 8.25F,  ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)),		System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

		PlaceItem(m_FormFactorLabel, 14, 1, 3, 2, true);
	}


	/// <summary>
	/// Each part becomes a CatalogData of its description and its ID as text, in collection order;
	/// an empty collection gives an empty list, which empties the combo box.
	/// </summary>
	private void SetFormFactorList(  PartCollection collection, int priceType, int nommType)
	{
		
		IEnumerator iterator	= collection.GetEnumerator();
		IPart current;
		ArrayList list			= new ArrayList();

		if (iterator.MoveNext())
		{
			do 
			{
                current = ((IPart)iterator.Current);
				CatalogData data = new CatalogData(current.get_Description(), Convert.ToString(current.get_ID()) );
				list.Add(data);
			} while (iterator.MoveNext());
		}
		m_formFactorComboBox.DataSource = list;
	}
	
	private void FormFactorComboBoxChanged(object sender, EventArgs e)
	{
		MVCArgs args = new MVCArgs();

		// Data type 20 marks the payload as the combo box's selected value.
		args.SetDataType(20);
		args.SetEventType(2);

		args.SetData( m_formFactorComboBox.SelectedValue);

		FireEvent(CTOSelectorCtr.FORMFACTOR_SELECTED , this, args);
	}
	
	}
}
