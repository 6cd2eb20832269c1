#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms ;

using DRARATEC.Presentation.Services.MVCFramework;

#endregion

namespace DRARATEC.Presentation.Services.Widget
{
	/// <summary>
	/// Summary description for SoftwareOptionW.
	/// </summary>
	/// <remarks>
	/// Exposes a concrete set of options for which Software tool is to be used. 
	/// </remarks>
	internal class SoftwareOptionW : PanelW
	{
		#region Class Data members
		private GroupBox m_groupBoxSoftwareOption ;
		private RadioButton m_softwareOptionNoneRadio;
		private RadioButton m_softwareOptionRDMRadio ;
		private RadioButton m_softwareOptionAltirisRadio ;

		// Arraylist for all the GroupBoxes in this widget.
		private ArrayList m_GroupBoxList ;


		#endregion
		#region Class Methods
		/// <summary>
		/// Initialize's control on the panel
		/// </summary>
		/// <remarks> 
		/// This method is called from Panel's constructor.
		/// Add item to specfic location using PanelW.PlaceItem.
		/// </remarks>

		public SoftwareOptionW()
		{
			Initialize();
			RegisterEvents();
		}

		protected void Initialize ()
		{
			DefineGrid (3,1);

			this.m_groupBoxSoftwareOption = new System.Windows.Forms.GroupBox();
			this.m_softwareOptionNoneRadio = new System.Windows.Forms.RadioButton();
			this.m_softwareOptionRDMRadio = new System.Windows.Forms.RadioButton ();
			this.m_softwareOptionAltirisRadio = new System.Windows.Forms.RadioButton ();
			
			//Populate the arraylist of group boxes.
			m_GroupBoxList = new ArrayList(); 
			m_GroupBoxList.Add(m_groupBoxSoftwareOption);

			this.m_groupBoxSoftwareOption.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// SoftwareNoneRadioButton
			// 
			this.m_softwareOptionNoneRadio.Location = new System.Drawing.Point (16, 32);
			this.m_softwareOptionNoneRadio.Name = "SoftwareNoneRadio";
			this.m_softwareOptionNoneRadio.Size = new System.Drawing.Size (150, 24);
			this.m_softwareOptionNoneRadio.TabIndex = 4;
			this.m_softwareOptionNoneRadio.Text = "None";
			this.m_softwareOptionNoneRadio.CheckedChanged += new System.EventHandler (this.SoftwareOptionNoneRadio_CheckedChanged);
			//hack for check, intial check not function
			this.m_softwareOptionNoneRadio.Checked = false;

			// 
			// SoftwareRDMRadio
			// 
			this.m_softwareOptionRDMRadio.Location = new System.Drawing.Point (16, 62);
			this.m_softwareOptionRDMRadio.Name = "SoftwareRDMRadio";
			this.m_softwareOptionRDMRadio.Size = new System.Drawing.Size (150, 26);
			this.m_softwareOptionRDMRadio.TabIndex = 3;
			this.m_softwareOptionRDMRadio.Text = "Remote Deployment Manager";
			this.m_softwareOptionRDMRadio.CheckedChanged += new System.EventHandler (this.SoftwareOptionRDMRadio_CheckedChanged);
			//hack for check, intial check not function
			this.m_softwareOptionRDMRadio.Checked = true;
			// 
			// SoftwareAltirisRadio
			// 
			this.m_softwareOptionAltirisRadio.Location = new System.Drawing.Point (16, 92);
			this.m_softwareOptionAltirisRadio.Name = "SoftwareAltirisCheck";
			this.m_softwareOptionAltirisRadio.Size = new System.Drawing.Size (150, 24);
			this.m_softwareOptionAltirisRadio.TabIndex = 5;
			this.m_softwareOptionAltirisRadio.Text = "Altiris";
			this.m_softwareOptionAltirisRadio.CheckedChanged += new System.EventHandler (this.SoftwareOptionAltirisRadio_CheckedChanged);
			//hack for check, intial check not function
			this.m_softwareOptionAltirisRadio.Checked = false;			
			// 
			// groupBoxSoftwareOption
			// 
			this.m_groupBoxSoftwareOption.Controls.Add (this.m_softwareOptionNoneRadio);
			this.m_groupBoxSoftwareOption.Controls.Add (this.m_softwareOptionRDMRadio);
			this.m_groupBoxSoftwareOption.Controls.Add (this.m_softwareOptionAltirisRadio);
			this.m_groupBoxSoftwareOption.Font = new System.Drawing.Font ("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_groupBoxSoftwareOption.Location = new System.Drawing.Point (0, 48);
			this.m_groupBoxSoftwareOption.Name = "groupBoxSoftwareOption";
			this.m_groupBoxSoftwareOption.Size = new System.Drawing.Size (150, 168);
			this.m_groupBoxSoftwareOption.TabIndex = 2;
			this.m_groupBoxSoftwareOption.TabStop = false;
			this.m_groupBoxSoftwareOption.Text = "Solution Deployment";

			//
			// SoftwareOptionW
			//	
			this.Controls.Add (this.m_groupBoxSoftwareOption);
			PlaceItem ( this.m_groupBoxSoftwareOption, 1,1);
			this.m_groupBoxSoftwareOption.ResumeLayout ();
			this.ResumeLayout ();
			RearrangeGroupBoxes ();
		}

		/// <summary>
		///  Registers events that it wants to Process.
		/// </summary>
		/// <remarks> 
		///  Method can be used to register handlers for
		///	 different processors of differnet events.
		///	 Specfic Process methods :
		///		OnUpdateSoftwareOptionSelected, OnDisableSoftwareOption
		/// </remarks>
		protected void RegisterEvents ()
		{
			RegisterHandler (MenuCmdEvents.UPDATE_SOFTWARE_OPTION_SELECTED, new EventProcessor (OnUpdateSoftwareOptionSelected));
			RegisterHandler (MenuCmdEvents.DISABLE_SOFTWARE_OPTION, new EventProcessor (OnDisableSoftwareOption));
		}

		/// <summary>
		/// Handle the checked changed event (bool value to check for check event) for the None radio button  
		/// </summary>
		protected void SoftwareOptionNoneRadio_CheckedChanged (object sender, System.EventArgs e)
		{
			const bool checkedEvent = true ;				//to check for the checked change event only
			//check the checkedChanged event for Software Option None
			if ( m_softwareOptionNoneRadio.Checked == checkedEvent)
			{
				FireEvent (MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, this, 
						   new DRARATEC.Presentation.Services.MVCFramework.MVCArgs ((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_INT, 1));
			}
		}

		/// <summary>
		/// Handle the checked changed event (bool value to check for check event) for the RDM radio button  
		/// </summary>
		protected void SoftwareOptionRDMRadio_CheckedChanged (object sender, System.EventArgs e)
		{
			const bool checkedEvent = true ;						//to check for the checked change event only
			//check the checkedChanged event for RDM Option
			if ( m_softwareOptionRDMRadio.Checked == checkedEvent)
			{
				FireEvent (MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, this, 
						   new DRARATEC.Presentation.Services.MVCFramework.MVCArgs ((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_INT, 2));
			}
		}

		/// <summary>
		/// Handle the checked changed event (bool value to check for check event) for the Altiris radio button  
		/// </summary>
		protected void SoftwareOptionAltirisRadio_CheckedChanged (object sender, System.EventArgs e)
		{
			const bool checkedEvent = true ;						//to check for the checked change event only
			//check the checkedChanged event for the Altiris Option
			if ( m_softwareOptionAltirisRadio.Checked == checkedEvent)
			{
				FireEvent (MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, this, 
						   new DRARATEC.Presentation.Services.MVCFramework.MVCArgs ((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_INT, 3));
			}
		}


		/// <summary>
		///  Event processor for event UpdateSoftwareOptionSelected.
		/// </summary>
		protected void OnUpdateSoftwareOptionSelected (IMVCComponent source, MVCArgs args)
		{
			//Only process data type INT
			if (args.GetDataType() == DataType.PROPERTY_INT)
			{
				//Typecast the individual members out of the MVCArgs object.
				const int NONE_CHECKED = 1 ;
				const int RDM_CHECKED = 2 ;
				const int ALTIRIS_CHECKED = 3 ;

				int tempInt = Convert.ToInt32(args.GetData());

				switch (tempInt)
				{
					case NONE_CHECKED:
						//Update the windows control
						m_softwareOptionNoneRadio.Checked = true ;
						break;
					case RDM_CHECKED:
						//Update the windows control
						m_softwareOptionRDMRadio.Checked = true ;
						break;
					case ALTIRIS_CHECKED:
						//Update the windows control
						m_softwareOptionAltirisRadio.Checked = true ;
						break ;
				}
			}
		}

		/// <summary>
		///  Event Processor for event Disable Software Options.
		/// </summary>
		protected void OnDisableSoftwareOption(IMVCComponent source, MVCArgs args)
		{
			//Only process data type INT 
			if (args.GetDataType () == DataType.PROPERTY_INT)
			{
				//Typecast the individual menmbers out of MVCArgs object.
				const int NONE_DISABLED = 1 ;
				const int RDM_DISABLED = 2 ;
				const int ALTIRIS_DISABLED = 3 ;

				int tempInt = Convert.ToInt32 (args.GetData());

				switch (tempInt)
				{
					case NONE_DISABLED:
						//Update the Windows control 
						m_softwareOptionNoneRadio.Enabled = false ;
						break ;
					case RDM_DISABLED:
						//Update the Windows control
						m_softwareOptionRDMRadio.Enabled = false ;
						break ;
					case ALTIRIS_DISABLED:
						//Update the Windows control
						m_softwareOptionAltirisRadio.Enabled = false ;
						break ;
				}
			}
		}
		/// <summary>
		/// Places the group boxes according to the number of group boxes that are active
		/// </summary>
		protected void RearrangeGroupBoxes()
		{
			//To check if the group box is visible.
			const bool visible = true ;

			//get number of active group boxes
			int numActiveGB = GetNumActiveGB(); 

			if ( numActiveGB >= 1 )
			{
				//Column Span = 1
				DefineGrid(numActiveGB,1);

				//Place the GroupBox.
				IEnumerator myEnum = m_GroupBoxList.GetEnumerator();
				int counter = 1 ;

				if ( myEnum.MoveNext() )
				{
					do
					{
						GroupBox groupBox = myEnum.Current as GroupBox ;
						if (groupBox.Visible == visible)
						{
							PlaceItem(groupBox,1,counter);
							counter++;
						}
					}while (myEnum.MoveNext()) ;
				}
			}
		}

		/// <summary>
		/// Method to find out how many of the group boxes are active.
		/// </summary>
		protected int GetNumActiveGB()
		{
			//to check for group box's visibility
			const bool visible = true ;  
			IEnumerator myEnum = m_GroupBoxList.GetEnumerator();

			int count = 0 ;
			if (myEnum.MoveNext())
			{
				do
				{
					if ((myEnum.Current as GroupBox).Visible == visible)
						count++;
				}while (myEnum.MoveNext());
			}
			return count ;
		}
		#endregion
	}
}
