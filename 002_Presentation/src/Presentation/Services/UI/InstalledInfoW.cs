/*
 * Shows installed information as a bordered bold title on the left, followed by one column per
 * entry. Each column holds a caption label on its top half and a value label on its bottom half.
 * SetTitle builds the title label and sizes the panel to it. SetSectionData, called directly or
 * through the registered update event, clears the old labels, rebuilds the columns from left to
 * right and widens the panel as each column is added. The resize handler keeps the title at full
 * height and splits the column labels between the two halves.
 */
using DRARATEC.Presentation.Services.MVCFramework;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace DRARATEC.Presentation.Services.Widget
{
	/// <summary>
	/// Summary description for InstalledInfoW.
	/// </summary>
	internal class InstalledInfoW : PanelW
	{
		private string m_title;
		private bool m_bHasLabels;
		private Label m_titleLabel;
		private Label[] m_dataLabels;

		/// <summary>
		/// Hooks up the resize handler and the update event handler, so it has to run before the
		/// widget receives any data.
		/// </summary>
		public void Initialize()
		{
			m_bHasLabels = false;
			
			Resize+= new System.EventHandler( OnResizeEvent );
			RegisterHandler( MenuCmdEvents.UPDATE_INSTALLED_INFO_EVENT, new EventProcessor( On_UpdateInstalledInfo ) );

			m_title = null;
			m_bHasLabels = false;
			m_titleLabel = null;
		}

		public void SetTitle( string title )
		{
			m_title = title;
			CreateTitleLabel();
		}

		/// <summary>
		/// The title label must already exist, because its width is the x position of the first
		/// column. The list must be an ArrayList, because the count is taken by casting to one.
		/// </summary>
		public void SetSectionData( IEnumerable dataList )
		{
			int i=0,width = m_titleLabel.Width;
			int height = this.Height / 2;
			int maxWidth = 0;
			int cnt = ((ArrayList)dataList).Count;
			Font f = new Font( "Arial", (float)8,FontStyle.Regular,GraphicsUnit.Point,((System.Byte)(0)));
			IEnumerator it = dataList.GetEnumerator();

			// Clean previous data
			RemovePrevLabels();
			CreateTitleLabel();

			InstalledData id;
			// Each entry gets two labels: even slots hold captions and odd slots hold the matching
			// values, an order the resize handler relies on.
			m_dataLabels = new Label[ cnt << 1 ];
			SizeF ftm, btm = new SizeF();
			
			while( it.MoveNext() )
			{
				id = (InstalledData)it.Current;

				// Set title
				m_dataLabels[i] = new Label();
				m_dataLabels[i].Font = f;
				m_dataLabels[i].Text = id.GetTitle();
				m_dataLabels[i].Location = new Point( width, 0 );
				ftm = GetTextMetricsA( m_dataLabels[i], f );
				btm = ftm;
				if ( (int)btm.Width > maxWidth ) 
					maxWidth = (int)btm.Width;
				// The label width is the measured width plus half of it, so a 40-pixel text gives
				// 40 + 20 = 60.
				m_dataLabels[i].Size = new Size( (int)btm.Width - (int)((float)btm.Width * -0.5), 
					(int)(m_titleLabel.Height / 2 ));
				m_dataLabels[i].BorderStyle = BorderStyle.FixedSingle;
				m_dataLabels[i].TextAlign = ContentAlignment.TopCenter;
				Controls.Add( m_dataLabels[i] );

				
				i++;

				// Set data
				m_dataLabels[i] = new Label();
				m_dataLabels[i].Font = f;
				m_dataLabels[i].Text = id.GetData();
				m_dataLabels[i].Location = new Point( width, height );
				ftm = GetTextMetricsA( m_dataLabels[i], f );
				// A column is as wide as its wider label: a wider value widens the caption above
				// it, and otherwise the value takes the caption's width.
				if(ftm.Width>btm.Width)
				{
					m_dataLabels[i-1].Width= (int)ftm.Width - (int)((float)ftm.Width * -0.5);
				}
				else
				ftm.Width= btm.Width ;
				m_dataLabels[i].Size = new Size( (int)ftm.Width - (int)((float)ftm.Width * -0.5), 
					(int)(m_titleLabel.Height / 2 ));
				m_dataLabels[i].BorderStyle = BorderStyle.FixedSingle;
				m_dataLabels[i].TextAlign = ContentAlignment.TopCenter;
				Controls.Add( m_dataLabels[i] );
 
				// The next column starts where this one ends, and the panel grows to contain it.
				width += m_dataLabels[i].Width;
				Size = new Size( width, this.Height );
				
				i++;
			}
			m_bHasLabels = true;
		}

		private SizeF GetTextMetricsA( Label label, Font font )
		{
			Graphics g;
			SizeF ret=new SizeF();

			g = label.CreateGraphics();
			SizeF sizef = g.MeasureString( label.Text, font );

			ret = sizef;
			g.Dispose();
		    
			return ret;
		}

		private void OnResizeEvent( object sender, System.EventArgs e )
		{
			if ( m_titleLabel != null )
				m_titleLabel.Height = Height;
			if ( m_bHasLabels )
			{
				Control c;
				int i = 0;
				IEnumerator en = m_dataLabels.GetEnumerator();
				while(en.MoveNext())
				{
                    c = (Control)en.Current;
					c.Height = Height/2;
					// Odd indexes are value labels, so they move to the lower half.
					if ( i % 2 != 0 ) 
						   c.Location = new Point( c.Left, Height/2 );
					i++;
				}
			}
		}

		private void On_UpdateInstalledInfo( IMVCComponent source, MVCArgs args )
		{
			if ( args.GetDataType() == DataType.SECTION_DATA_INSTALLED_INFO )
			{
				SectionData sectionData = (SectionData)args.GetData();
				SetSectionData( sectionData.GetInstalledInfoCollection() );
    		}

			// Runs even for other data types, so the layout matches the current height.
			OnResizeEvent( this, System.EventArgs.Empty );
		}

		private void CreateTitleLabel()
		{
			Font f = new Font( "Arial", (float)12, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			if ( m_titleLabel == null )
			{
				m_titleLabel = new Label();
				m_titleLabel.BorderStyle = BorderStyle.FixedSingle;
				m_titleLabel.TextAlign = ContentAlignment.TopCenter;
				m_titleLabel.Font = f;

				m_titleLabel.Text = m_title;
				SizeF ftm = GetTextMetricsA( m_titleLabel, f );
				SizeF btm = (SizeF)ftm;
				Size s;
				// Text measuring 80 by 14 gives a 120 by 28 label, and the panel takes the same
				// size.
				m_titleLabel.Size = s = new Size( (int)btm.Width - (int)((float)btm.Width * -0.5), (int)btm.Height*2 );
				this.Controls.Add( m_titleLabel );
				
				Size = new Size( m_titleLabel.Width, (int)btm.Height*2 );
			}
			else
			{
				m_titleLabel.Text = m_title;
				SizeF ftm = GetTextMetricsA( m_titleLabel, f );
				SizeF btm = (SizeF)ftm;
				Size s;
				m_titleLabel.Size = s = new Size( (int)btm.Width - (int)((float)btm.Width * -0.5), (int)btm.Height*2 );
				this.Controls.Add( m_titleLabel );
				
				Size = new Size( m_titleLabel.Width, (int)btm.Height*2 );
				f.Dispose();
			}
		}

		private void RemovePrevLabels()
		{
			// The controls are copied out first, because removing from the collection while
			// enumerating it would invalidate the enumerator.
			IEnumerator en=Controls.GetEnumerator();

			ArrayList rmControls = new ArrayList() ;
			if (en.MoveNext())
			{
			do { 
				 Control rc=(Control)en.Current; 
				 rmControls.Add(rc);} 
					while (en.MoveNext());
				}
					IEnumerator rer=rmControls.GetEnumerator();
				    
				while (rer.MoveNext())
				{
					Control c = (Control)rer.Current;
					Controls.Remove(c);
					// The title label is kept for reuse by CreateTitleLabel, which adds it back,
					// while every other label is disposed.
					if ( c != m_titleLabel )
						c.Dispose();
				}

			m_bHasLabels = false;
		}
	}
}
