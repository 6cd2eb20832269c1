/*
 * Drives the catalog database dialog through its private controls, which it reaches with
 * FindAPartTests.Field. It checks that price and description edits change the loaded catalog at
 * once, that OK writes them to disk, and that rollback and restore defaults undo them. Both tests
 * point XDG_CONFIG_HOME at a new folder before touching the database. Their finally blocks restore
 * the defaults and destroy the dialog singleton, so later tests find the shipped prices. The
 * second test opens the dialog from the main frame and makes its edit from an Application.Idle
 * handler while the dialog is shown.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Presentation.Views.Windows;
using DRARATEC.Services.Database;

namespace Hobbes.Tests
{
	public unsafe class DatabaseWindowTests
	{
		/// <summary>
		/// Types the text and clicks the third button, which is the search button. It returns the
		/// table behind the grid's DataView, and the tests write to its rows to stand for grid
		/// edits.
		/// </summary>
		private static DataTable Search(DatabaseWindowW dlg, string text)
		{
			FindAPartTests.Field<TextBox>(dlg, "m_SearchForField").Text = text;
			FindAPartTests.Field<Button[]>(dlg, "m_buttons")[2].PerformClick();
			return ((DataView)FindAPartTests.Field<DataGrid>(dlg, "m_pDataGrid").DataSource).Table;
		}

		[Fact]
		public void EditsAreCommittedRolledBackAndRestored()
		{
			// The folder name holds a new Guid, so no user copy from an earlier run is found
			// there.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "hobbes-config-" + Guid.NewGuid()));
			// Taken before the dialog opens so that the price asserts and the finally block work
			// on the same catalog objects the dialog edits.
			DatabaseObject db = Module.GetDatabase()->GetObject();
			TComponentObject cpu = CatalogTests.FindByPartNumber("CPU-X3008")->GetObject();
			DatabaseWindowW dlg = DatabaseWindowW.GetInstance();
			dlg.Show();
			try
			{
				FindAPartTests.Field<TextBox>(dlg, "m_SearchForField").Text = "";
				Assert.False(FindAPartTests.Field<Button[]>(dlg, "m_buttons")[2].Enabled);
				// A partial search for "CPU-X" gives two rows, and CPU-X3008 is the second one.
				// Columns 1 to 4 are checked by name, and prices come back as two-decimal strings.
				DataTable table = Search(dlg, "CPU-X");
				Assert.Equal("pn desc ListPrice DealerPrice", string.Join(" ", new[] { table.Columns[1].ColumnName, table.Columns[2].ColumnName, table.Columns[3].ColumnName, table.Columns[4].ColumnName }));
				Assert.Equal(2, table.Rows.Count);
				DataRow row = table.Rows[1];
				Assert.Equal("CPU-X3008", row["pn"]);
				Assert.Equal("780.00", row["ListPrice"]);

				// An edit changes the catalog at once; OK writes it to the user's copy.
				row["ListPrice"] = "799.50";
				row["desc"] = "Xenor 3.0 GHz eight-core processor";
				// GetPrice(1) reads the value edited through ListPrice, and GetPrice(2) reads the
				// value edited through DealerPrice.
				Assert.Equal(799.50, cpu.GetPrice(1));
				Assert.True(dlg.get_UpdateDesc());
				// Button 0 is OK; a DatabaseObject loaded fresh from disk must then see 799.50.
				FindAPartTests.Field<Button[]>(dlg, "m_buttons")[0].PerformClick();
				DatabaseObject reread = new DatabaseObject();
				reread.Load();
				Assert.Equal(799.50, FindPrice(reread, "CPU-X3008"));

				// An edit that is not a price is refused; a rolled back edit is gone.
				dlg.Show();
				table = Search(dlg, "CPU-X3008");
				// "cheap" is not a number, so the cell goes back to the stored 663.00.
				table.Rows[0]["DealerPrice"] = "cheap";
				Assert.Equal("663.00", table.Rows[0]["DealerPrice"]);
				table.Rows[0]["DealerPrice"] = "600.00";
				table.Rows[0]["desc"] = "changed";
				Assert.Equal(600.00, cpu.GetPrice(2));
				// After both rollback calls, the dealer price and description edited since OK are
				// undone, while the list price and description committed by OK stay.
				Module.Rollback(Module.GetDatabase(), true);
				Module.Rollback(Module.GetDatabase(), false);
				Assert.Equal(663.00, cpu.GetPrice(2));
				Assert.Equal(799.50, cpu.GetPrice(1));
				Assert.Equal("Xenor 3.0 GHz eight-core processor", cpu.m_sDescription);
				dlg.Hide();
				// Hiding and showing the dialog refills the grid from the catalog, which now holds
				// 663.00 again.
				dlg.Show();
				Assert.Equal("663.00", ((DataView)FindAPartTests.Field<DataGrid>(dlg, "m_pDataGrid").DataSource).Table.Rows[0]["DealerPrice"]);

				// Restore defaults gives back the shipped catalog.
				typeof(DatabaseWindowW).GetMethod("RestoreDefaults", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
				Assert.Equal(780.00, cpu.GetPrice(1));
				Assert.Equal("780.00", ((DataView)FindAPartTests.Field<DataGrid>(dlg, "m_pDataGrid").DataSource).Table.Rows[0]["ListPrice"]);
				Assert.False(File.Exists(DatabaseObject.GetUserPath()));

				dlg.set_ReadOnly(true);
				Assert.True(FindAPartTests.Field<DataGrid>(dlg, "m_pDataGrid").ReadOnly);
			}
			finally
			{
				// Runs even when an assert fails, so an edited price never leaks into later tests.
				db.RestoreDefaults();
				DatabaseWindowW.Destroy();
			}
		}

		[Fact]
		public void CommittedDescriptionReachesTheQuoteButNotARenamedConfiguration()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "hobbes-config-" + Guid.NewGuid()));
			DocumentObject doc = Utility.GetDoc()->GetObject();
			// Two configurations come from the same CPU template, and the second gets its own name
			// to show that a renamed line keeps its text.
			IComponent* pCpu = ComponentObject.Create(CatalogTests.FindByPartNumber("CPU-X3008"), 1);
			IComponent* pRenamed = ComponentObject.Create(CatalogTests.FindByPartNumber("CPU-X3008"), 1);
			pRenamed->GetObject().m_sName = "Spare processor";
			doc.AddConfiguration(pCpu);
			doc.AddConfiguration(pRenamed);
			DatabaseWindowW dlg = DatabaseWindowW.GetInstance();
			// The handler waits until the dialog is visible, then edits the description and clicks
			// OK. It stays attached only while the menu handler runs, which covers the whole time
			// the dialog is open.
			EventHandler idle = delegate
			{
				if (!dlg.Visible)
					return;
				Search(dlg, "CPU-X3008").Rows[0]["desc"] = "Xenor 3.0 GHz octa-core";
				FindAPartTests.Field<Button[]>(dlg, "m_buttons")[0].PerformClick();
			};
			try
			{
				using (CMainFrame frame = new CMainFrame())
				{
					Application.Idle += idle;
					typeof(CMainFrame).GetMethod("OnDatabase_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { null, null });
					Application.Idle -= idle;
					ListView quote = ConfigurationTests.Find<ListView>(frame);
					// The first quote line takes the committed description, the renamed line keeps
					// "Spare processor", and the update flag is cleared afterwards.
					Assert.Equal("Xenor 3.0 GHz octa-core", quote.Items[0].SubItems[1].Text);
					Assert.Equal("Spare processor", quote.Items[1].SubItems[1].Text);
					Assert.False(dlg.get_UpdateDesc());
				}
			}
			finally
			{
				Module.DestroyConfiguration(Utility.GetDoc(), pCpu);
				Module.DestroyConfiguration(Utility.GetDoc(), pRenamed);
				Module.GetDatabase()->GetObject().RestoreDefaults();
				DatabaseWindowW.Destroy();
			}
		}

		/// <summary>
		/// Scans the templates for the part number and returns its GetPrice(1) value. It returns 0
		/// when the part is not found, so a missing part fails the assert instead of throwing.
		/// </summary>
		private static double FindPrice(DatabaseObject db, string partNumber)
		{
			foreach (IntPtr p in db.m_templates)
				if (((CTComponent*)p)->GetObject().m_sPartNumber == partNumber)
					return ((CTComponent*)p)->GetObject().GetPrice(1);
			return 0;
		}
	}
}
