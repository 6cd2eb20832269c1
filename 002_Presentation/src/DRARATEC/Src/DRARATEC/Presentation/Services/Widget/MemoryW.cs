/*
 * Shows three groups of radio buttons for memory settings (options, preferences, interleaving) and
 * keeps them in step with the rest of the application through the MVC event calls inherited from
 * PanelW. When the user checks a radio, its CheckedChanged handler packs the matching entry value
 * into an MVCArgs and sends it with FireEvent; update events registered in RegisterEvents go the
 * other way and check the radio that matches the received value. Whole groups can be hidden or
 * shown again: the hidden ones are tracked in a table, and RearrangeGroupBoxes rebuilds the grid
 * so the visible groups fill consecutive slots in a fixed order. Single radios can also be hidden,
 * but that does not change the grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services;


namespace DRARATEC.Presentation.Services.Widget
{
	/// <summary>
	/// Summary description for MemoryW.
	/// </summary>
	internal class MemoryW : PanelW
	{
		/// <summary>
		/// This classs represents the Memory Category Widget.
		/// It consists of Memory Options Category,
		/// Memory Preferences Category and Memory interleaving
		/// category
		/// </summary>

		#region members
		protected const int _SEPARATOR_SIZE = 10;
		static protected readonly Point _START_POINT = new Point(0,48);
		
		//Controls under Memory Options Category
		private System.Windows.Forms.GroupBox m_groupBoxMemoryOption;
		/// <summary>
		/// The three radios share the options group box as parent, so WinForms lets only one of
		/// them be checked at a time; each stands for one MemoryOptionEntry value.
		/// </summary>
		private System.Windows.Forms.RadioButton m_memoryOptionNoneRadio;
		private System.Windows.Forms.RadioButton m_memoryOptionMirroringRadio;
		private System.Windows.Forms.RadioButton m_memoryOptionHotSpareRadio;

		// Controls under Memory Preferences Category
		private System.Windows.Forms.GroupBox m_groupBoxMemoryPreferance;
		/// <summary>
		/// These share the preferences group box, so one choice is exclusive; they map to
		/// MemoryPreferencesEntry values, which are sent as PROPERTY_MEMORY_PERFORMANCE data.
		/// </summary>
		private System.Windows.Forms.RadioButton m_memoryMirroringRadio;
		private System.Windows.Forms.RadioButton m_memoryCostRadio;
		private System.Windows.Forms.RadioButton m_memoryPerformanceRadio;

		// Controls under Memory Interleaving Category
		private System.Windows.Forms.GroupBox m_groupBoxMemoryInterleaving;
		/// <summary>
		/// The two interleaving radios are exclusive inside their own group box and map to
		/// MemoryInterleavingEntry values.
		/// </summary>
		private System.Windows.Forms.RadioButton m_memoryTwoWayInterleaveRadio;
		private System.Windows.Forms.RadioButton m_memoryFourWayInterleaveRadio;

		/// <summary>
		/// Holds the three group boxes in the order options, interleaving, preferences;
		/// RearrangeGroupBoxes and GetNumActiveGB both walk this list, so this order decides which
		/// slot each visible box gets.
		/// </summary>
		private ArrayList m_GroupBoxList;		
		// The sections hidden; Visible reads false for each of them until the page is shown
		private Hashtable m_HiddenGroupBoxes;
		#endregion //members

		#region interface impl : public


		#region Widget protocol

		/// <summary>
		/// Hides the group box for the given section, records it as hidden and relays out the rest;
		/// a section value outside the three cases hides nothing but still triggers the relayout.
		/// </summary>
		public void HideMemorySection(MemorySection memorySection )
		{
			switch( memorySection )
			{
				case MemorySection.MEMORY_OPTION_SECTION:
				{
					m_groupBoxMemoryOption.Hide();
					// The indexer overwrites an existing key, so hiding the same section twice
					// still leaves a single entry; only the key's presence is checked later, not
					// the stored value.
					m_HiddenGroupBoxes[ m_groupBoxMemoryOption ] = true;
					break;
				}
				case MemorySection.MEMORY_INTERLEAVING_SECTION:
				{
					m_groupBoxMemoryInterleaving.Hide();
					m_HiddenGroupBoxes[ m_groupBoxMemoryInterleaving ] = true;
					break;
				}
				case MemorySection.MEMORY_PREFERENCES_SECTION:
				{
					m_groupBoxMemoryPreferance.Hide();
					m_HiddenGroupBoxes[ m_groupBoxMemoryPreferance ] = true;
					break;
				}
			} // end switch()
			// Must follow the table update, because the visible count and the slots are worked out
			// from m_HiddenGroupBoxes.
			RearrangeGroupBoxes();
		} //end HideMemorySection()



		/// <summary>
		/// Undoes HideMemorySection for one section: shows the box, drops it from the hidden table
		/// and relays out, so the box takes back its place in the list order.
		/// </summary>
		public void ShowMemorySection(MemorySection memorySection)
		{
			switch(memorySection)
			{
				case MemorySection.MEMORY_OPTION_SECTION:
				{
					m_groupBoxMemoryOption.Show();
					// Removing a key that is not in the Hashtable does nothing, so showing a
					// section that was never hidden is harmless.
					m_HiddenGroupBoxes.Remove( m_groupBoxMemoryOption );
					break;
				}
				case MemorySection.MEMORY_INTERLEAVING_SECTION:
				{
					m_groupBoxMemoryInterleaving.Show();
					m_HiddenGroupBoxes.Remove( m_groupBoxMemoryInterleaving );
					break;
				}
				case MemorySection.MEMORY_PREFERENCES_SECTION:
				{
					m_groupBoxMemoryPreferance.Show();
					m_HiddenGroupBoxes.Remove( m_groupBoxMemoryPreferance );
					break;
				}
			}
			RearrangeGroupBoxes();
		}// end ShowMemorySection()



		/// <summary>
		/// Hides one radio inside the options box by clearing Visible; the other radios keep the
		/// positions set in Initialize and the grid is not rebuilt, so this does not affect
		/// RearrangeGroupBoxes.
		/// </summary>
		public void HideMemoryOptionEntry( MemoryOptionEntry entry )
		{
			switch( entry )
			{
				case MemoryOptionEntry.NONE_ENTRY:
				{
					m_memoryOptionNoneRadio.Visible = false;
					break;
				}
				case MemoryOptionEntry.MIRRORING_ENTRY:
				{
					m_memoryOptionMirroringRadio.Visible = false;
					break;
				}
				case MemoryOptionEntry.HOT_SPARE_ENTRY:
				{
					m_memoryOptionHotSpareRadio.Visible = false;
					break;
				}
			}// end switch()
		} //end HideMemoryOptionEntry()



		/// <summary>
		/// Same as HideMemoryOptionEntry but for the two interleaving radios; a value matching
		/// neither case changes nothing.
		/// </summary>
		public void HideMemoryInterleavingEntry( MemoryInterleavingEntry entry )
		{
			switch( entry )
			{
				case MemoryInterleavingEntry.TWO_WAY_ENTRY:
				{
					m_memoryTwoWayInterleaveRadio.Visible = false;
					break;
				}
				case MemoryInterleavingEntry.FOUR_WAY_ENTRY:
				{
					m_memoryFourWayInterleaveRadio.Visible = false;
					break;
				}
			} // end switch()
		} //end HideMemoryInterleavingEntry()



		/// <summary>
		/// Hides one of the three preference radios; a value outside the cases is ignored.
		/// </summary>
		public void HideMemoryPreferencesEntry( MemoryPreferencesEntry entry )
		{
			switch( entry )
			{
				case MemoryPreferencesEntry.COST_ENTRY:
				{
					m_memoryCostRadio.Visible = false;
					break;
				}
				case MemoryPreferencesEntry.PERFORMANCE_ENTRY:
				{
					m_memoryPerformanceRadio.Visible = false;
					break;
				}
				case MemoryPreferencesEntry.MIRRORING_ENTRY:
				{
					m_memoryMirroringRadio.Visible = false;
					break;
				}
			} // end switch()
		} //end HideMemoryPreferencesEntry()
		#endregion


		
		#endregion // interface impl : public

		#region interface impl : protected
		
		/// <summary>
		/// The Initialize just constructs all the controls in widget
		/// </summary>
		public MemoryW()
		{
			// Initialize has to run first because RegisterEvents and every handler use the
			// controls it creates; the default Checked settings made inside Initialize therefore
			// raise their outgoing events before the incoming handlers are registered.
			Initialize();
			RegisterEvents();
		}

		protected void Initialize()
		{
			// Starts with one slot for each of the three group boxes; RearrangeGroupBoxes later
			// redefines it with as many slots as there are visible boxes.
			DefineGrid( 3, 1 );

			// Create the Memory Options Category
			this.m_groupBoxMemoryOption = new System.Windows.Forms.GroupBox();
			this.m_memoryOptionNoneRadio = new System.Windows.Forms.RadioButton();
			this.m_memoryOptionMirroringRadio = new System.Windows.Forms.RadioButton();
			this.m_memoryOptionHotSpareRadio = new System.Windows.Forms.RadioButton();
					
			// Create the Memory Preferences Category
			this.m_groupBoxMemoryPreferance = new System.Windows.Forms.GroupBox();
			this.m_memoryMirroringRadio = new System.Windows.Forms.RadioButton();
			this.m_memoryCostRadio = new System.Windows.Forms.RadioButton();
			this.m_memoryPerformanceRadio = new System.Windows.Forms.RadioButton();

			// Create the Memory Interleaving Category
			this.m_groupBoxMemoryInterleaving = new System.Windows.Forms.GroupBox();
			this.m_memoryTwoWayInterleaveRadio = new System.Windows.Forms.RadioButton();
			this.m_memoryFourWayInterleaveRadio = new System.Windows.Forms.RadioButton();
			
			// Create IDList
			m_GroupBoxList = new ArrayList();
			// Same order as the PlaceItem calls further down, so the first call to
			// RearrangeGroupBoxes with nothing hidden gives the same slots 1 to 3.
			m_GroupBoxList.Add( m_groupBoxMemoryOption );
			m_GroupBoxList.Add( m_groupBoxMemoryInterleaving );
			m_GroupBoxList.Add( m_groupBoxMemoryPreferance );
			// Starts empty, so all three boxes count as visible until HideMemorySection is called.
			m_HiddenGroupBoxes = new Hashtable();

			// Layout is suspended on each box and on the panel while children and sizes are set,
			// so no layout pass runs for each single change.
			this.m_groupBoxMemoryOption.SuspendLayout();
			this.m_groupBoxMemoryInterleaving.SuspendLayout();
			this.m_groupBoxMemoryPreferance.SuspendLayout();
			this.SuspendLayout();

			//******************************************************//

			// Configure Groupbox MemoryOption
			// m_memoryOptionNoneRadio
			this.m_memoryOptionNoneRadio.Location = new System.Drawing.Point(16, 32);
			this.m_memoryOptionNoneRadio.Name = "MemoryMirroringCheck";
			this.m_memoryOptionNoneRadio.Size = new System.Drawing.Size(150, 24);
			this.m_memoryOptionNoneRadio.TabIndex = 4;
			this.m_memoryOptionNoneRadio.Text = "None";
			// The handler is attached before Checked is set on the next line, so that change
			// raises CheckedChanged and "None" is sent as the starting memory option.
			this.m_memoryOptionNoneRadio.CheckedChanged += new System.EventHandler( this.MemoryOptionNoneRadio_CheckedChanged );
			this.m_memoryOptionNoneRadio.Checked = true;
			// MemoryOptionMirroringRadio
			this.m_memoryOptionMirroringRadio.Location = new System.Drawing.Point(16, 62);
			this.m_memoryOptionMirroringRadio.Name = "MemoryMirroringCheck";
			this.m_memoryOptionMirroringRadio.Size = new System.Drawing.Size(150, 24);
			this.m_memoryOptionMirroringRadio.TabIndex = 4;
			this.m_memoryOptionMirroringRadio.Text = "Memory Mirroring";
			this.m_memoryOptionMirroringRadio.CheckedChanged += new System.EventHandler( this.MemoryOptionMirroringRadio_CheckedChanged );
			// m_memoryOptionHotSpareRadio
			this.m_memoryOptionHotSpareRadio.Location = new System.Drawing.Point(16, 92);
			this.m_memoryOptionHotSpareRadio.Name = "MemoryHotSpareCheck";
			this.m_memoryOptionHotSpareRadio.Size = new System.Drawing.Size(150, 24);
			this.m_memoryOptionHotSpareRadio.TabIndex = 4;
			this.m_memoryOptionHotSpareRadio.Text = "Memory Hot Spare";
			this.m_memoryOptionHotSpareRadio.CheckedChanged +=  new System.EventHandler( this.MemoryOptionHotSpareRadio_CheckedChanged );
			// MemoryOptionGroupBox
			this.m_groupBoxMemoryOption.Controls.Add(this.m_memoryOptionNoneRadio);
			this.m_groupBoxMemoryOption.Controls.Add(this.m_memoryOptionMirroringRadio);
			this.m_groupBoxMemoryOption.Controls.Add(this.m_memoryOptionHotSpareRadio);			
			// Each box gets a bold Arial 8.25 pt font; the radios added to it use the parent's
			// font unless they set their own.
			this.m_groupBoxMemoryOption.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_groupBoxMemoryOption.Location = new System.Drawing.Point(0, 48);
			this.m_groupBoxMemoryOption.Name = "groupBoxMemoryOption";
			this.m_groupBoxMemoryOption.Size = new System.Drawing.Size(150, 168);
			this.m_groupBoxMemoryOption.TabIndex = 2;
			this.m_groupBoxMemoryOption.TabStop = false;
			this.m_groupBoxMemoryOption.Text = "Memory Options";

			//******************************************************//

			// Configure Groupbox MemoryPreferances
			this.m_memoryMirroringRadio.Location = new System.Drawing.Point(16, 32);
			this.m_memoryMirroringRadio.Name = "MemoryMirroringRadio";
			this.m_memoryMirroringRadio.Size = new System.Drawing.Size(160, 24);
			this.m_memoryMirroringRadio.TabIndex = 4;
			this.m_memoryMirroringRadio.Text = "Memory Mirroring";
			this.m_memoryMirroringRadio.CheckedChanged += new System.EventHandler( this.MemoryMirroringRadio_CheckedChanged );
			// As with the options box, this default raises the handler at once and sends
			// MIRRORING_ENTRY as the starting preference.
			this.m_memoryMirroringRadio.Checked = true;
			// MemoryCostRadio
			this.m_memoryCostRadio.Location = new System.Drawing.Point(16, 62);
			this.m_memoryCostRadio.Name = "MemoryCostCheck";
			this.m_memoryCostRadio.Size = new System.Drawing.Size(140, 24);
			this.m_memoryCostRadio.TabIndex = 4;
			this.m_memoryCostRadio.Text = "Cost";
			this.m_memoryCostRadio.CheckedChanged += new System.EventHandler( this.MemoryCostRadio_CheckedChanged );
			// m_memoryPerformanceRadio
			this.m_memoryPerformanceRadio.Location = new System.Drawing.Point(16, 92);
			this.m_memoryPerformanceRadio.Name = "m_memoryPerformanceRadio";
			this.m_memoryPerformanceRadio.Size = new System.Drawing.Size(140, 24);
			this.m_memoryPerformanceRadio.TabIndex = 4;
			this.m_memoryPerformanceRadio.Text = "Performance";
			this.m_memoryPerformanceRadio.CheckedChanged += new System.EventHandler( this.MemoryPerformanceRadio_CheckedChanged );
			// groupBoxMemoryPreferance
			this.m_groupBoxMemoryPreferance.Controls.Add(this.m_memoryMirroringRadio);
			this.m_groupBoxMemoryPreferance.Controls.Add(this.m_memoryCostRadio);
			this.m_groupBoxMemoryPreferance.Controls.Add(this.m_memoryPerformanceRadio);
			this.m_groupBoxMemoryPreferance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_groupBoxMemoryPreferance.Location = new System.Drawing.Point(155, 48);
			this.m_groupBoxMemoryPreferance.Name = "m_groupBoxMemoryPreferance";
			this.m_groupBoxMemoryPreferance.Size = new System.Drawing.Size(150, 168);
			this.m_groupBoxMemoryPreferance.TabIndex = 2;
			this.m_groupBoxMemoryPreferance.TabStop = false;
			this.m_groupBoxMemoryPreferance.Text = "Memory Preferences";
			
			//******************************************************//

			// Configure Groupbox MemoryInterleaving
			// MemoryTwoWayInterleaveRadio
			this.m_memoryTwoWayInterleaveRadio.Location = new System.Drawing.Point(16, 32);
			this.m_memoryTwoWayInterleaveRadio.Name = "MemoryTwoWayInterleaveRadio";
			this.m_memoryTwoWayInterleaveRadio.Size = new System.Drawing.Size(160, 24);
			this.m_memoryTwoWayInterleaveRadio.TabIndex = 4;
			this.m_memoryTwoWayInterleaveRadio.Text = "Two Way Interleaving";
			this.m_memoryTwoWayInterleaveRadio.CheckedChanged += new System.EventHandler(this.MemoryTwoWayInterleaveRadio_CheckedChanged);
			// Two-way interleaving is the default and is sent through its handler in the same way.
			this.m_memoryTwoWayInterleaveRadio.Checked = true;
			// MemoryFourWayInterleaveRadio
			this.m_memoryFourWayInterleaveRadio.Location = new System.Drawing.Point(16, 62);
			this.m_memoryFourWayInterleaveRadio.Name = "MemoryFourWayInterleaveRadio";
			this.m_memoryFourWayInterleaveRadio.Size = new System.Drawing.Size(160, 24);
			this.m_memoryFourWayInterleaveRadio.TabIndex = 4;
			this.m_memoryFourWayInterleaveRadio.Text = "Four Way Interleaving";
			// This radio's handler is the method MemoryFourWayInterleaveRadio, which does the same
			// job as the other _CheckedChanged handlers.
			this.m_memoryFourWayInterleaveRadio.CheckedChanged += new System.EventHandler(this.MemoryFourWayInterleaveRadio); 
			// MemoryInterleavingGroupBox
			this.m_groupBoxMemoryInterleaving.Controls.Add(this.m_memoryTwoWayInterleaveRadio);
			this.m_groupBoxMemoryInterleaving.Controls.Add(this.m_memoryFourWayInterleaveRadio);
			this.m_groupBoxMemoryInterleaving.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_groupBoxMemoryInterleaving.Location = new System.Drawing.Point(310, 48);
			this.m_groupBoxMemoryInterleaving.Name = "m_groupBoxMemoryInterleaving";
			this.m_groupBoxMemoryInterleaving.Size = new System.Drawing.Size(150, 168);
			this.m_groupBoxMemoryInterleaving.TabIndex = 2;
			this.m_groupBoxMemoryInterleaving.TabStop = false;
			this.m_groupBoxMemoryInterleaving.Text = "Memory Interleaving";

			//******************************************************//

			this.Controls.Add( this.m_groupBoxMemoryOption );
			this.Controls.Add( this.m_groupBoxMemoryInterleaving );
			this.Controls.Add( this.m_groupBoxMemoryPreferance );

			// The third argument is the slot, 1 to 3 in list order; RearrangeGroupBoxes uses the
			// same call pattern when it renumbers the visible boxes.
			PlaceItem( m_groupBoxMemoryOption, 1, 1 );
			PlaceItem( m_groupBoxMemoryInterleaving, 1, 2 );
			PlaceItem( m_groupBoxMemoryPreferance, 1, 3 );

			// ResumeLayout(false) turns layout back on without forcing an immediate layout pass;
			// layout runs at the next normal trigger.
			this.m_groupBoxMemoryOption.ResumeLayout(false);
			this.m_groupBoxMemoryInterleaving.ResumeLayout(false);
			this.m_groupBoxMemoryPreferance.ResumeLayout(false);
			this.ResumeLayout(false);

		} //end Initialize()
		

		
		/// <summary>
		/// Maps the three update commands to handlers that check the matching radio; each handler
		/// also checks the data type in the arguments before acting.
		/// </summary>
		protected void RegisterEvents()
		{
			//****************************************************//
			// Register for events from other widgets
			//****************************************************//
			RegisterHandler( (int)MenuCmdEvents.UPDATE_MEMORY_OPTION_SELECTED,
				new EventProcessor( OnUpdateMemoryOptionSelected ) );

			RegisterHandler( (int)MenuCmdEvents.UPDATE_MEMORY_PERFORMANCE_SELECTED,
				new EventProcessor( OnUpdateMemoryPerformanceSelected ) );

			RegisterHandler( (int)MenuCmdEvents.UPDATE_MEMORY_INTERLEAVING_SELECTED,
				new EventProcessor( OnUpdateMemoryInterleavingSelected ) );
				
		} // end RegisterEvents() 
		
		
		
		/// <summary>
		/// CheckedChanged fires for the radio being unchecked as well as for the one being checked,
		/// so the Checked test makes one user selection send only one event.
		/// </summary>
		protected void MemoryOptionNoneRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryOptionNoneRadio.Checked == true )
			{
				// Marks the message as outgoing and tags it with PROPERTY_MEMORY_OPTION, so
				// receivers can tell it from preference or interleaving data; the data is the enum
				// value cast to int.
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_OPTION );
				mvcArg.SetData( (int)MemoryOptionEntry.NONE_ENTRY );

				// This is sent every time the radio becomes checked, including when
				// OnUpdateMemoryOptionSelected checks it from code, so an incoming update is
				// echoed back out as a SET_ADD_MEMORY_OPTION event.
				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_OPTION,
					this,
					mvcArg );
			}
		} // end MemoryOptionNoneRadio_CheckedChanged()


		/// <summary>
		/// Same pattern as the None handler, sending MIRRORING_ENTRY under the memory option data
		/// type.
		/// </summary>
		protected void MemoryOptionMirroringRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryOptionMirroringRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_OPTION );
				mvcArg.SetData( (int)MemoryOptionEntry.MIRRORING_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_OPTION,
					this,
					mvcArg );
			}			
		} // end MemoryOptionMirroringRadio_CheckedChanged()


		/// <summary>
		/// Same pattern, sending HOT_SPARE_ENTRY.
		/// </summary>
		protected void MemoryOptionHotSpareRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryOptionHotSpareRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_OPTION );
				mvcArg.SetData( (int)MemoryOptionEntry.HOT_SPARE_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_OPTION,
					this,
					mvcArg );
			}			
		} // end MemoryOptionHotSpareRadio_CheckedChanged()


		/// <summary>
		/// Applies a memory option received from elsewhere by checking the matching radio; WinForms
		/// then unchecks its siblings in the same box.
		/// </summary>
		protected void OnUpdateMemoryOptionSelected(IMVCComponent source, MVCArgs args)
		{
			if( args.GetDataType() == (int)DataType.PROPERTY_MEMORY_OPTION )
			{
				// The payload comes as an object and is turned into an int before it is compared
				// with the enum values cast to int.
				int memOption = Convert.ToInt32( args.GetData() );

				// A value matching none of the three entries leaves the current selection as it
				// is; checking a radio that is already checked is not a change, so no event is
				// raised again.
				if( (int)MemoryOptionEntry.NONE_ENTRY == memOption )
				{
					m_memoryOptionNoneRadio.Checked = true;
				}
				else if( (int)MemoryOptionEntry.MIRRORING_ENTRY == memOption )
				{
					m_memoryOptionMirroringRadio.Checked = true;					
				}
				else if( (int)MemoryOptionEntry.HOT_SPARE_ENTRY == memOption )
				{
					m_memoryOptionHotSpareRadio.Checked = true;
				}
			}
		} // end OnUpdateMemoryOptionSelected()


		/// <summary>
		/// Preference handlers use DataType.PROPERTY_MEMORY_PERFORMANCE and
		/// SET_ADD_MEMORY_PERFORMANCE for all three radios, and only the entry value tells them
		/// apart.
		/// </summary>
		protected void MemoryMirroringRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryMirroringRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_PERFORMANCE );
				mvcArg.SetData( (int)MemoryPreferencesEntry.MIRRORING_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE,
					this,
					mvcArg );
			}			
		} // end MemoryMirroringRadio_CheckedChanged()


		/// <summary>
		/// Sends COST_ENTRY when the Cost radio becomes checked.
		/// </summary>
		protected void MemoryCostRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryCostRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_PERFORMANCE );
				mvcArg.SetData( (int)MemoryPreferencesEntry.COST_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE,
					this,
					mvcArg );
			}			
		} // end MemoryCostRadio_CheckedChanged()


		/// <summary>
		/// Sends PERFORMANCE_ENTRY when the Performance radio becomes checked.
		/// </summary>
		protected void MemoryPerformanceRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryPerformanceRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_PERFORMANCE );
				mvcArg.SetData( (int)MemoryPreferencesEntry.PERFORMANCE_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE,
					this,
					mvcArg );
			}			
		} // end MemoryPerformanceRadio_CheckedChanged()


		/// <summary>
		/// Sends TWO_WAY_ENTRY under PROPERTY_MEMORY_INTERLEAVING when this radio becomes checked.
		/// </summary>
		protected void MemoryTwoWayInterleaveRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_memoryTwoWayInterleaveRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_INTERLEAVING );
				mvcArg.SetData( (int)MemoryInterleavingEntry.TWO_WAY_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING,
					this,
					mvcArg );
			}
			
		} // end MemoryTwoWayInterleaveRadio_CheckedChanged()


		/// <summary>
		/// Handler for the four-way radio; it sends FOUR_WAY_ENTRY with the same command as the
		/// two-way handler.
		/// </summary>
		protected void MemoryFourWayInterleaveRadio(object sender, System.EventArgs e)
		{
			if( m_memoryFourWayInterleaveRadio.Checked == true )
			{
				MVCArgs mvcArg = new MVCArgs();
				mvcArg.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );
				mvcArg.SetDataType( (int)DataType.PROPERTY_MEMORY_INTERLEAVING );
				mvcArg.SetData( (int)MemoryInterleavingEntry.FOUR_WAY_ENTRY );

				FireEvent( (int)MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING,
					this,
					mvcArg );
			}			
		} // end MemoryFourWayInterleaveRadio()


		/// <summary>
		/// Preference counterpart of OnUpdateMemoryOptionSelected; it ignores the message unless
		/// the data type is PROPERTY_MEMORY_PERFORMANCE, and values matching no entry change
		/// nothing.
		/// </summary>
		protected void OnUpdateMemoryPerformanceSelected(IMVCComponent source, MVCArgs args)
		{
			if( args.GetDataType() == (int)DataType.PROPERTY_MEMORY_PERFORMANCE )
			{
				int memOption = Convert.ToInt32( args.GetData() );

				if( (int)MemoryPreferencesEntry.COST_ENTRY == memOption )
				{
					m_memoryCostRadio.Checked = true;
				}
				else if( (int)MemoryPreferencesEntry.MIRRORING_ENTRY == memOption )
				{
					m_memoryMirroringRadio.Checked = true;					
				}
				else if( (int)MemoryPreferencesEntry.PERFORMANCE_ENTRY == memOption )
				{
					m_memoryPerformanceRadio.Checked = true;
				}
			}
		} // end OnUpdateMemoryPerformanceSelected()


		/// <summary>
		/// Checks the two-way or four-way radio from incoming interleaving data; any other value is
		/// ignored, and checking from code re-sends SET_ADD_MEMORY_INTERLEAVING through the radio's
		/// handler.
		/// </summary>
		protected void OnUpdateMemoryInterleavingSelected(IMVCComponent source, MVCArgs args)
		{
			if( args.GetDataType() == (int)DataType.PROPERTY_MEMORY_INTERLEAVING )
			{
				int memOption = Convert.ToInt32( args.GetData() );

				if( (int)MemoryInterleavingEntry.TWO_WAY_ENTRY == memOption )
				{
					m_memoryTwoWayInterleaveRadio.Checked = true;
				}
				else if( (int)MemoryInterleavingEntry.FOUR_WAY_ENTRY == memOption )
				{
					m_memoryFourWayInterleaveRadio.Checked = true;					
				}
			}
		} // end OnUpdateMemoryInterleavingSelected()


		/// <summary>
		/// Rebuilds the grid with one slot for each visible box and gives them consecutive slots in
		/// list order. Example: with interleaving hidden, the count is 2, the grid becomes (2, 1),
		/// options goes to slot 1, interleaving is skipped and preferences goes to slot 2.
		/// </summary>
		protected void RearrangeGroupBoxes()
		{
			//change the layout of widget
			int numActiveGB = GetNumActiveGB();
			// With all three boxes hidden the count is 0: the grid is not redefined and nothing is
			// placed, so the earlier layout stays while every box is hidden.
			if( numActiveGB > 0  )
			{
				DefineGrid( numActiveGB, 1 );
				//rearange the widget
				System.Collections.IEnumerator iter = m_GroupBoxList.GetEnumerator();
				int rowIndex = 1;
				GroupBox groupBox;
				while( iter.MoveNext() )
				{
					groupBox = iter.Current as GroupBox;
					// rowIndex goes up only for boxes that get placed, so hidden boxes leave no
					// empty slot between visible ones.
					if( !m_HiddenGroupBoxes.Contains( groupBox ) )
					{
						this.PlaceItem( groupBox, 1, rowIndex);
						rowIndex++;
					}
				}
			}
		} // end RearrangeGroupBoxes()

		/// <summary>
		/// Counts the listed boxes that have no key in m_HiddenGroupBoxes, giving a result from 0
		/// to 3 that RearrangeGroupBoxes uses as the grid size.
		/// </summary>
		protected int GetNumActiveGB()
		{
			int numActiveGB = 0;
			System.Collections.IEnumerator iter = m_GroupBoxList.GetEnumerator();
			while(iter.MoveNext())
			{
				if( !m_HiddenGroupBoxes.Contains( iter.Current ) )
				{
					++numActiveGB;
				}
			}
			return numActiveGB;
		} // end GetNumActiveGB()
		#endregion interface impl : protected

	} //end class MemoryW
}
