/*
 * Drives the main window against the shared document, and the About dialog. The first test adds an
 * HB-10 configuration straight to the document and reads the quote list and total label as they
 * follow it. The second opens About through the frame's private click handler. Because that call
 * returns only once the dialog has closed, it reads and closes the dialog from an Application.Idle
 * handler.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Presentation.Views.Windows;
using DRARATEC.Services.Database;

namespace Hobbes.Tests
{
	public unsafe class AppTests
	{
		[Fact]
		public void MainWindowShowsQuoteAndTotal()
		{
			using (CMainFrame frame = new CMainFrame())
			{
				Assert.Empty(ConfigurationTests.Find<ListView>(frame).Items);
				Assert.Equal("Total (List price): $0.00", ConfigurationTests.Find<Label>(frame).Text);

				// HB-10 built with its three standard options gives four rows, the model first,
				// and a list-price total of 2,715.00.
				IComponent* pConfig = ComponentBuilder.GetInstance()->Build((CTXmlBase*)CatalogTests.FindByPartNumber("HB-10"), true, 1, 0);
				Utility.GetDoc()->GetObject().AddConfiguration(pConfig);
				Assert.Equal(4, ConfigurationTests.Find<ListView>(frame).Items.Count);
				Assert.Equal("HB-10", ConfigurationTests.Find<ListView>(frame).Items[0].Text);
				Assert.Equal("Total (List price): $2,715.00", ConfigurationTests.Find<Label>(frame).Text);

				Module.DestroyConfiguration(Utility.GetDoc(), pConfig);
				Module.ReleaseHandle(Utility.GetDoc());
				Assert.Empty(ConfigurationTests.Find<ListView>(frame).Items);
			}
		}

		[Fact]
		public void AboutClosedByOkGivesTheMainWindowBack()
		{
			using (CMainFrame frame = new CMainFrame())
			{
				frame.Show();
				AboutWindowW about = AboutWindowW.GetInstance();
				string texts = "";
				EventHandler idle = delegate
				{
					// Idle also fires before the dialog appears, so nothing is read until it is
					// visible.
					if (!about.Visible)
						return;
					foreach (Control control in about.Controls)
						texts += control.Text + "|";
					((Button)about.AcceptButton).PerformClick();
				};
				Application.Idle += idle;
				typeof(CMainFrame).GetMethod("OnAbout_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { null, null });
				Application.Idle -= idle;
				Assert.Contains("|Hobbes|Version 1.0.0.0|support@hobbes.example|Hobbes configures servers", texts);
				Assert.False(about.Visible);
				Assert.True(frame.Enabled);
			}
		}
	}
}
