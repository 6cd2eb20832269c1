/*
 * A singleton dialog for searching the parts catalog and editing descriptions and prices in a
 * grid. Search filters the catalog templates by the text and options, fills a fresh DataTable (id,
 * part number, description, one column per price type) and reports progress per template. Edits go
 * straight into the catalog objects and set m_bChanged. OK commits them, while Cancel or closing
 * the window asks whether to commit or roll back. The checkboxes, match options and text box keep
 * the Search button's enabled state in step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace DRARATEC.Presentation.Views.NetDialogs
{
	using DRARATEC.Services.Database;
	using DRARATEC.Presentation.Services.MVCFramework;


	/// <summary>
	/// Receives search progress as a percentage; this window feeds it values up to 100 during a
	/// search.
	/// </summary>
	public interface ISearchProgress
	{
		void SetProgress(int nPorcentage);
	}

	internal partial class DatabaseWindowW : Form, ISearchProgress
	{

		/***
		 *
		 *	Start attributes
		 *
		 ***
		 */

		public static DatabaseWindowW m_pInstance=null ;

		/// <summary>
		/// Initialize fills this with OK, Cancel, Search and Restore defaults; index 2 is Search,
		/// whose Enabled state the option and text handlers maintain.
		/// </summary>
		private Button[] m_buttons;
		private GroupBox m_MatchOpts,m_UsingOpts;
		private CheckBox  m_ByPartNo;
		private CheckBox m_ByDesc;
		private RadioButton m_All,m_Partial;
		private ProgressBar 	m_Searching;
		private Label m_SearchFor,m_Using,m_SelectPrice,m_AvailOpts;
		private TextBox	m_SearchForField;

		private DataGrid		m_pDataGrid;
		private DataSet			m_pDataSet;
		private ArrayList	m_pPricesList;
		private DataGridTableStyle		m_pGridTableStyle;

		private PartCollection		m_SelectedParts;

		private	RECTDLG	m_DlgRect;
		/// <summary>
		/// True when the last Search matched at least one part; decides whether showing the window
		/// or restoring defaults reruns the search.
		/// </summary>
		private	bool	m_Found;

		/// <summary>
		/// ColumnChanging sets these for the edit in progress (edited column, its old text, the
		/// row's part id), and OnColumnChanged reads them.
		/// </summary>
		private string m_sColumnNameModified;
		private	string m_sOldValue;
		private	string m_sGidModified;
		/// <summary>
		/// Guards OnColumnChanged while it writes the old value back, so the revert is not handled
		/// as a new edit.
		/// </summary>
		private	bool m_bChanging;
		/// <summary>
		/// Decides whether OK commits, and whether Cancel or closing asks to commit or roll back.
		/// </summary>
		private	bool m_bChanged;
		/// <summary>
		/// Reported through get_UpdateDesc; set by a description edit or a restore of defaults, and
		/// reset on load.
		/// </summary>
		private	bool m_bUpdateDesc;
		/// <summary>
		/// SetColumns reads this when it rebuilds column styles, making the description and price
		/// columns non-editable.
		/// </summary>
		private	bool m_bReadOnly;

		const int BUTTONS_QTY = 5;



		/*
		 *
		 *	End of Attributes
		 *
		 *
		 */

		public DatabaseWindowW() : 
			base()
		{

			m_bChanging = false;
			m_bChanged	= false;
			m_bUpdateDesc = false;
			m_pPricesList = new ArrayList();
			m_SelectedParts	= new PartCollection();
			m_Found				= false;
			m_bReadOnly			= false;
			Initialize();

		}

		/// <summary>
		/// The grid's own flag changes at once; column styles take the value only when SetColumns
		/// next rebuilds them, which it does only when the number of price types changes.
		/// </summary>
		public void	set_ReadOnly(bool  bReadOnly)
		{
			m_bReadOnly = bReadOnly;
			m_pDataGrid.ReadOnly = bReadOnly;
		}
		/// <summary>
		/// Clears only the pending-change flag; catalog objects keep any edits already applied.
		/// </summary>
		public void CleanUp()
		{
			m_bChanged	= false;
		}
		public bool get_UpdateDesc()
		{
			return m_bUpdateDesc;
		}

		public void set_UpdateDesc(bool bUpdateDesc)
		{
			m_bUpdateDesc = bUpdateDesc;
		}

 
		public virtual void SetProgress(int nProgress)
		{
			m_Searching.Value = nProgress;
		}
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
		}

		/// <summary>
		/// Created on first use and reused until Destroy disposes it; the next call after that
		/// builds a new window.
		/// </summary>
		public static DatabaseWindowW GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new DatabaseWindowW();
			}
			return m_pInstance;
		}

		public static void Destroy()
		{
			if (m_pInstance != null)
			{
				m_pInstance.Dispose(true);
				m_pInstance = null;
			}
		}

		/// <summary>
		/// Runs before the new value is stored, so the row still holds the old text; column 0 is
		/// cgid, the catalog id that LoadHeader adds first.
		/// </summary>
		private void ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			m_sColumnNameModified= e.Column.ColumnName;
			m_sOldValue			= (string)e.Row[m_sColumnNameModified];
			m_sGidModified		= (string)e.Row[0];

		}
		// Records the edit in the catalog; the window is changed until the edit is committed or rolled back.
		private unsafe void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (m_bChanging)
				return;
			// The row's cgid finds the catalog template, whose object is edited in place.
			TComponentObject part = Module.GetDatabase()->GetObject().FindTemplate(Int32.Parse(m_sGidModified))->GetObject();
			if (m_sColumnNameModified == "desc")
			{
				part.m_sDescription = (string)e.ProposedValue;
				m_bUpdateDesc = true;
			}
			else
			{
				double price;
				// Prices are parsed with the invariant culture, matching the invariant "0.00" text
				// Search writes, e.g. "12.50".
				if (!Double.TryParse((string)e.ProposedValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out price))
				{
					// Unparseable text is written back under the guard and the edit is dropped,
					// leaving m_bChanged as it was.
					m_bChanging = true;
					e.Row[m_sColumnNameModified] = m_sOldValue;
					m_bChanging = false;
					return;
				}
				// Every price type whose column name equals the edited column gets the new value.
				foreach (PriceData data in m_pPricesList)
					if (data.StrType == m_sColumnNameModified)
						part.m_prices[data.Type] = price;
			}
			m_bChanged = true;
		}

		private void Initialize()
		{
			// Client area is 760 by 520, and the controls below use fixed pixel positions inside
			// it.
			m_DlgRect = new RECTDLG(0, 0, 760, 520);
			Text = "Database";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(m_DlgRect.width, m_DlgRect.height);

			m_SearchFor = NewLabel("Search for:", 12, 12, 90);
			m_SearchForField = new TextBox();
			m_SearchForField.SetBounds(100, 10, 300, 22);
			m_SearchForField.TextChanged += new EventHandler(OnSearchTxt_TextChanged);
			m_SearchForField.KeyPress += new KeyPressEventHandler(OnSearchTextEnter_KeyPress);
			m_Using = NewLabel("Using:", 12, 40, 90);
			m_UsingOpts = new GroupBox();
			m_UsingOpts.SetBounds(12, 58, 200, 70);
			m_ByPartNo = new CheckBox();
			m_ByPartNo.Text = "By part number";
			m_ByPartNo.Checked = true;
			m_ByPartNo.SetBounds(10, 16, 180, 22);
			m_ByPartNo.Click += new EventHandler(OnCbPartNo_Click);
			m_ByDesc = new CheckBox();
			m_ByDesc.Text = "By description";
			m_ByDesc.SetBounds(10, 40, 180, 22);
			m_ByDesc.Click += new EventHandler(OnCbDescription_Click);
			m_UsingOpts.Controls.AddRange(new Control[] { m_ByPartNo, m_ByDesc });
			m_MatchOpts = new GroupBox();
			m_MatchOpts.Text = "Match";
			m_MatchOpts.SetBounds(224, 58, 176, 70);
			m_All = new RadioButton();
			m_All.Text = "All";
			m_All.SetBounds(10, 16, 150, 22);
			m_Partial = new RadioButton();
			m_Partial.Text = "Partial";
			m_Partial.SetBounds(10, 40, 150, 22);
			m_MatchOpts.Controls.AddRange(new Control[] { m_All, m_Partial });
			m_SelectPrice = NewLabel("", 420, 12, 300);
			m_Searching = new ProgressBar();
			m_Searching.SetBounds(420, 100, 328, 20);
			m_AvailOpts = NewLabel("Parts:", 12, 140, 300);

			m_pDataGrid = new DataGrid();
			m_pDataGrid.SetBounds(12, 160, 736, 310);
			m_pGridTableStyle = new DataGridTableStyle();
			// Must equal the DataTable name used by Search and OnLoad, or the grid ignores this
			// style and its column setup.
			m_pGridTableStyle.MappingName = "priceTable";
			m_pDataGrid.TableStyles.Add(m_pGridTableStyle);

			// names, handlers and bounds are matched by index, so the three arrays must stay in
			// the same order.
			string[] names = { "OK", "Cancel", "Search", "Restore defaults" };
			EventHandler[] handlers = { new EventHandler(OnOkBtn_Click), new EventHandler(OnCancelBtn_Click), new EventHandler(OnSearch_Click), new EventHandler(RestoreDefaultsBtn_Click) };
			System.Drawing.Rectangle[] bounds = { new System.Drawing.Rectangle(568, 482, 84, 26), new System.Drawing.Rectangle(664, 482, 84, 26),
				new System.Drawing.Rectangle(420, 70, 84, 26), new System.Drawing.Rectangle(12, 482, 120, 26) };
			m_buttons = new Button[BUTTONS_QTY];
			for (int i = 0; i < names.Length; i++)
			{
				m_buttons[i] = new Button();
				m_buttons[i].Text = names[i];
				m_buttons[i].Bounds = bounds[i];
				m_buttons[i].Click += handlers[i];
				Controls.Add(m_buttons[i]);
			}
			// Search starts disabled until there is text and at least one search field.
			m_buttons[2].Enabled = false;
			Controls.AddRange(new Control[] { m_SearchForField, m_UsingOpts, m_MatchOpts, m_Searching, m_pDataGrid });
			Load += new EventHandler(OnLoad);
			// Closing goes through OnCloseBtn_Click so that unsaved edits are offered for commit
			// or rollback.
			Closing += new CancelEventHandler(OnCloseBtn_Click);
			VisibleChanged += new EventHandler(OnVisibleChanged);
		}

		// Shown again, the grid shows the catalog as it is now (after a rollback, say).
		private void OnVisibleChanged(object sender, EventArgs e)
		{
			if (Visible && m_Found)
				Search();
		}

		/// <summary>
		/// Adds a label 20 pixels high directly onto the form.
		/// </summary>
		private Label NewLabel(string text, int x, int y, int width)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(x, y, width, 20);
			Controls.Add(label);
			return label;
		}

		/// <summary>
		/// Reloads the price types from the database each time; SetColumns compares the count
		/// before and after this call.
		/// </summary>
		private unsafe void LoadPriceTypes()
		{
			m_pPricesList.Clear();
			m_pPricesList.AddRange(Module.GetDatabase()->GetObject().m_priceTypes);
		}

		// One row per matching catalog part: part number, description and a column per price type.
		private unsafe void Search()
		{
			// Trimmed and upper-cased before matching, e.g. " ab1 " becomes "AB1".
			string text = m_SearchForField.Text.Trim().ToUpperInvariant();
			DataTable priceTable = new DataTable("priceTable");
			LoadHeader(priceTable);
			ArrayList templates = Module.GetDatabase()->GetObject().m_templates;
			m_Found = false;
			for (int i = 0; i < templates.Count; i++)
			{
				// Each template entry is a native pointer stored in the list.
				TComponentObject part = ((CTComponent*)(IntPtr)templates[i])->GetObject();
				if (part.Matches(text, m_ByPartNo.Checked, m_ByDesc.Checked, m_All.Checked))
				{
					DataRow row = priceTable.NewRow();
					row["cgid"] = part.m_nID.ToString();
					row["pn"] = part.m_sPartNumber;
					row["desc"] = part.m_sDescription;
					foreach (PriceData data in m_pPricesList)
						row[data.StrType] = part.GetPrice(data.Type).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
					priceTable.Rows.Add(row);
					m_Found = true;
				}
				// Percent of templates scanned: with 4 templates, 25, 50, 75, 100; an empty list
				// skips both the loop and the division.
				SetProgress((i + 1) * 100 / templates.Count);
			}
			// The edit handlers are attached only after the rows are filled, so filling them does
			// not count as edits.
			priceTable.ColumnChanging += new DataColumnChangeEventHandler(ColumnChanging);
			priceTable.ColumnChanged += new DataColumnChangeEventHandler(OnColumnChanged);
			DataView pView = new DataView(priceTable);
			// Rows can be edited but not added or deleted.
			pView.AllowNew = false;
			pView.AllowDelete = false;
			m_pDataGrid.DataSource = pView;
			m_AvailOpts.Text = m_Found ? "Parts: " + priceTable.Rows.Count : "Parts: no part found";
		}

		/// <summary>
		/// Resets the whole catalog to defaults, then refreshes the grid if it was showing results.
		/// </summary>
		private unsafe void RestoreDefaults()
		{
			Module.GetDatabase()->GetObject().RestoreDefaults();
			if (m_Found)
				Search();
		}

		/// <summary>
		/// Columns get the DataColumn default string type, so ColumnChanging can cast values to
		/// string; null price entries get no column.
		/// </summary>
		private void LoadHeader(DataTable priceTable )
		{
			DataColumn  pColumnPrice;
			DataColumn  pColumnIdParent;
			DataColumn  pColumnCode; 

			// cgid gets no column style in SetColumns, so the grid shows only part number,
			// description and prices.
			pColumnIdParent = new DataColumn("cgid");
			priceTable.Columns.Add(pColumnIdParent);
			
			pColumnCode = new DataColumn("pn");
			priceTable.Columns.Add(pColumnCode);
			DataColumn pColumnDesc	= new DataColumn("desc");
			priceTable.Columns.Add(pColumnDesc);

			for (int i=0; i<m_pPricesList.Count; i++)
			{
			
				DRARATEC.Presentation.Services.MVCFramework.PriceData data = (DRARATEC.Presentation.Services.MVCFramework.PriceData)m_pPricesList[i];
				if (data != null)
				{
					pColumnPrice = new DataColumn(data.StrType);
					priceTable.Columns.Add(pColumnPrice);
				}
			}

		}
		/// <summary>
		/// Runs as the window closes: with pending edits it takes the Cancel path, which asks to
		/// commit or roll back.
		/// </summary>
		private void OnCloseBtn_Click(object sender, CancelEventArgs args)
		{

			if (m_bChanged)
			{
				this.OnCancelBtn_Click(sender, args);
			}

		}
		private void OnCancelBtn_Click(object sender, EventArgs e)
		{
			if (m_bChanged)
			{
				unsafe
				{
					CDatabase* pDb			= Module.GetDatabase();
					DialogResult	result	= MessageBox.Show("Some records were modified Do you want to save them ?",	"Database Window", MessageBoxButtons.YesNo,	MessageBoxIcon.Question);
					Cursor.Current			= Cursors.WaitCursor;	
					// The title is saved and shows the running action, then is restored.
					string text				= this.Text;
					if (result == DialogResult.Yes)
					{
						this.Text = "Commit changes ...";
						Module.Commit(pDb);
					}
					else
					{
						this.Text = "Rollback changes ...";
						Module.Rollback(pDb,true);
						Module.Rollback(pDb,false);
					}
					this.Text				= text;
					// Either way the edits are settled, so no second prompt follows.
					m_bChanged				= false;
					Cursor.Current			= Cursors.Default;
				}
			}
			
			
			this.DialogResult = DialogResult.Cancel;
		}
		private void OnCbDescription_Click(object sender, EventArgs e)
		{
			// Description searches are always partial: All is disabled and Partial is forced on.
			if (m_ByDesc.CheckState == CheckState.Checked)
			{
				m_All.Enabled		= false;
				m_Partial.Checked	= true;
				if (m_SearchForField.Text.Equals("") == false)
				{
					m_buttons[2].Enabled			= true;
				}
			}
			else if ((m_ByPartNo.CheckState == CheckState.Checked) && (m_SearchForField.Text.Equals("") == false))
			{
					// Part number alone, with text present, allows All again and enables Search.
					m_All.Enabled = true;
					m_buttons[2].Enabled = true;
			}
			else
			{
				// No text, or no field checked: Search stays off.
				m_All.Enabled = true;
				m_buttons[2].Enabled = false;
			}
		}

		private void OnCbPartNo_Click(object sender, EventArgs e)
		{
			// Search needs both text and at least one checked field.
			if ( (m_SearchForField.Text.Equals("") == false) && ( (m_ByPartNo.CheckState == CheckState.Checked) || (m_ByDesc.CheckState == CheckState.Checked) ) )
			{
				m_buttons[2].Enabled = true;
			}
			else
			{
				m_buttons[2].Enabled = false;
			}
		}
		private void OnLoad(object sender, EventArgs e)
		{
			m_bUpdateDesc = false;
			// Column styles come first, then an empty table with the same headers, so the grid
			// shows its columns before any search.
			SetColumns();
			
			DataTable priceTable	=  new DataTable("priceTable");
			LoadHeader(priceTable);

			DataView pView			= new DataView();
			pView.Table				= priceTable;

			pView.AllowNew		= false;
			pView.AllowDelete	= false;


			m_pDataGrid.DataSource = pView;

			// Partial matching is the default each time the window loads.
			m_Partial.Checked = true;
			m_SearchForField.Clear();
			ActiveControl = m_SearchForField;
		}
		private void OnOkBtn_Click(object sender, EventArgs e)
		{
			unsafe
			{
				// Commits only when an edit is pending; otherwise OK just closes with
				// DialogResult.OK.
				if (m_bChanged)
				{
					string text		= this.Text;
					this.Text		= "Commit changes ...";

					Cursor.Current	= Cursors.WaitCursor;
					Module.Commit(Module.GetDatabase());
					m_bChanged		= false;
					Cursor.Current	= Cursors.Default;
					this.Text		= text;
				}
			}
			this.DialogResult = DialogResult.OK;
		}
		private void OnSearch_Click(object sender, EventArgs e)
		{
			Search();
		}
		private void OnSearchTextEnter_KeyPress(object sender, KeyPressEventArgs ex)
		{
			int	nKey = ex.KeyChar;
			// Enter searches only when the Search button is enabled, so the same text-and-field
			// rule applies.
			if (nKey =='\r')
			{
				if(m_buttons[2].Enabled)
				{
					Search();
				}
			}
		}
		private void OnSearchTxt_TextChanged(object sender, EventArgs e)
		{
			if (m_SearchForField.Text.Equals("") == false)
			{
				// Any CheckState other than Unchecked counts as checked here.
				if((m_ByDesc.CheckState != CheckState.Unchecked) || (m_ByPartNo.CheckState != CheckState.Unchecked))
				{
					m_buttons[2].Enabled = true;
				}
				else
				{
					m_buttons[2].Enabled = false;
				}
			}
			else
			{
				m_buttons[2].Enabled = false;
			}
		}
		private void RestoreDefaultsBtn_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Do you want to restore default values ?", "Database Window",MessageBoxButtons.YesNo,	MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				RestoreDefaults();
				// Marks descriptions as updated and clears m_bChanged, so closing afterwards does
				// not prompt.
				m_bUpdateDesc = true;
				m_bChanged = false;
				Cursor.Current = Cursors.Default;
			}
		}

		private void SetColumns()
		{
			DataGridColumnStyle pTextBoxStyle;
			DataGridTextBoxColumn pTextBoxes;
			DataGridTextBoxColumn pDescriptStyle;
			DRARATEC.Presentation.Services.MVCFramework.PriceData data;

			// Count before reloading; the styles are rebuilt only when it was zero or the reload
			// changed it.
			int nSize	= m_pPricesList.Count;
			LoadPriceTypes();


			if (nSize <= 0 || (nSize != m_pPricesList.Count))
			{
				nSize = m_pPricesList.Count;
				m_pGridTableStyle.GridColumnStyles.Clear();
					
				// Part number is always read-only.
				pTextBoxes				= new DataGridTextBoxColumn();
				pTextBoxes.MappingName	= "pn";
				pTextBoxes.HeaderText	= "Part number";
				pTextBoxes.Width		= 80;
				pTextBoxes.ReadOnly		= true;
				m_pGridTableStyle.GridColumnStyles.Add(pTextBoxes);

				pDescriptStyle				= new DataGridTextBoxColumn();
				pDescriptStyle.MappingName	= "desc";
				pDescriptStyle.HeaderText	= "Description";

				// Description takes what the 100-pixel price columns leave of 540: 3 types give
				// 240, while 5 would give 40 and are raised to 80.
				int nWidth	= 540 - (nSize * 100);

				if (nWidth < 80)
				{
					nWidth	= 80;
				}
				pDescriptStyle.Width		= nWidth;

				if (m_bReadOnly == true)
				{
					pDescriptStyle.ReadOnly		= true;
				}

				m_pGridTableStyle.GridColumnStyles.Add(pDescriptStyle);
				for (int i=0; i<m_pPricesList.Count; i++)
				{
					data	 = (DRARATEC.Presentation.Services.MVCFramework.PriceData)m_pPricesList[i];
					if (data !=null)
					{
						pTextBoxStyle			= new DataGridTextBoxColumn();
						pTextBoxStyle.MappingName	= data.StrType;
						pTextBoxStyle.HeaderText	= string.Concat(data.Description," .");
						pTextBoxStyle.Width		= 100;
						pTextBoxStyle.Alignment	= HorizontalAlignment.Right;

						if (m_bReadOnly == true)
						{
							pTextBoxStyle.ReadOnly	= true;;
						}
						m_pGridTableStyle.GridColumnStyles.Add(pTextBoxStyle);

					}
				}
			}
		}
	}
}
