/*
 * Lower-level tests cover several areas: events routed between widget, controller and model;
 * widget bases; the catalog loaded into the database singleton; document totals and Changed
 * events; the IPart wrappers; and the CSecurity singleton. FindByPartNumber here is the catalog
 * lookup that every test file uses. The assembly attribute makes all tests run one at a time,
 * since they share these singletons.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Services.Database;
using DRARATEC.Services.Security;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hobbes.Tests
{
	// A controller as the wizard's controllers are: it forwards the events it registers.
	internal class ForwardingCtr : AbstractController
	{
		public void Route(int eventType)
		{
			// Each routed event is handled by forwarding it under the same type, with its original
			// sender and args.
			RegisterHandler(eventType, new EventProcessor(delegate(IMVCComponent sender, MVCArgs args) { Forward(eventType, sender, args); }));
		}
	}

	public class MVCFrameworkTests
	{
		private object m_received;

		[Fact]
		public void WidgetEventReachesModelAndAnswerReachesWidget()
		{
			PanelW widget = new PanelW();
			ModelImpl model = new ModelImpl();
			ForwardingCtr controller = new ForwardingCtr();
			// Widget and model each send to the controller, and the controller sends to both. With
			// INSERT and UPDATE routed, the widget's add reaches the model, and the model's answer
			// comes back through the same controller.
			widget.AddListener(controller);
			model.AddListener(controller);
			controller.AddListener(widget);
			controller.AddListener(model);
			controller.Route(MenuCmdEvents.INSERT_ORDERABLE_EVENT);
			controller.Route(MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT);
			model.RegisterHandler(MenuCmdEvents.INSERT_ORDERABLE_EVENT, delegate(IMVCComponent sender, MVCArgs args)
			{
				model.FireEvent(MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, model, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PROPERTY_STRING, "answer to " + args.GetData()));
			});
			widget.RegisterHandler(MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, delegate(IMVCComponent sender, MVCArgs args) { m_received = args.GetData(); });

			widget.FireEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, widget, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.PROPERTY_STRING, "add"));
			Assert.Equal("answer to add", m_received);

			// A widget's event in the wrong direction is dropped before any controller sees it.
			m_received = null;
			widget.FireEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, widget, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PROPERTY_STRING, "add"));
			Assert.Null(m_received);
		}

		[Fact]
		public void UnhandledEventGoesToParentController()
		{
			ForwardingCtr parent = new ForwardingCtr();
			ForwardingCtr child = new ForwardingCtr();
			parent.AddChild("child", child);
			parent.RegisterHandler(MenuCmdEvents.CANCEL_EVENT, delegate(IMVCComponent sender, MVCArgs args) { m_received = args.GetData(); });

			// The child has no handler for CANCEL, so the parent handles the event and
			// ProcessEvent still reports true. EXIT has no handler at either level and gives
			// false.
			Assert.True(child.ProcessEvent(MenuCmdEvents.CANCEL_EVENT, child, new MVCArgs(0, 0, "cancel")));
			Assert.Equal("cancel", m_received);
			Assert.False(child.ProcessEvent(MenuCmdEvents.EXIT_EVENT, child, new MVCArgs()));
		}

		[Fact]
		public void WidgetBasesRunLoadHandlersAndLetGoOfWhatTheyDrop()
		{
			bool loaded = false;
			using (ConfigSelectW select = new ConfigSelectW())
			{
				select.Load += delegate { loaded = true; };
				// Show raises Load; the using block then disposes the form.
				select.Show();
			}
			Assert.True(loaded);

			// A child taken off a panel is no longer laid out by it.
			PanelW panel = new PanelW();
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			panel.PlaceItem(label, 1, 1);
			panel.RemoveItem(label);
			label.Location = new System.Drawing.Point(50, 50);
			panel.Size = new System.Drawing.Size(300, 300);
			Assert.Equal(new System.Drawing.Point(50, 50), label.Location);

			// A picture that can't be read leaves no disposed one in the box.
			ComponentInfoW info = new ComponentInfoW();
			string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hobbes-info.png");
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(8, 8))
				bitmap.Save(picture);
			// A readable picture is loaded first, so the failed load afterwards has an earlier
			// bitmap it could leave behind.
			info.SetInfoBitmapPath(picture);
			Assert.ThrowsAny<Exception>(() => info.SetInfoBitmapPath(""));
			Assert.Null(info.GetInfoBitmap());
		}
	}

	public unsafe class CatalogTests
	{
		internal static CTComponent* FindByPartNumber(string partNumber)
		{
			// Scans the database's templates one by one, casting each IntPtr back to CTComponent*;
			// the first match wins, and null means none.
			foreach (IntPtr p in Module.GetDatabase()->GetObject().m_templates)
				if (((CTComponent*)p)->GetObject().m_sPartNumber == partNumber)
					return (CTComponent*)p;
			return null;
		}

		[Fact]
		public void CatalogLoadsTreeOptionsAndPrices()
		{
			DatabaseObject db = Module.GetDatabase()->GetObject();
			// Index 0 matches price type 1 and index 1 matches price type 2, given the list and
			// dealer figures that GetPrice returns below.
			Assert.Equal("ListPrice", ((PriceData)db.m_priceTypes[0]).StrType);
			Assert.Equal("Dealer price", ((PriceData)db.m_priceTypes[1]).Description);
			Assert.Equal(2, db.m_brands.Count);
			// Families are keyed by their code as a string and hold lists of CatalogData.
			Assert.Equal("Corvane Tower", ((CatalogData)((ArrayList)db.m_families["100"])[0]).Description);

			TComponentObject model = FindByPartNumber("CT-400")->GetObject();
			Assert.True(model.m_bModel);
			Assert.Equal("110", model.m_sFamily);
			Assert.Equal(8, model.m_sectionLimits[SectionType.MEMORY]);
			Assert.True(model.m_sections.Contains(SectionType.RAID));

			TComponentObject option = FindByPartNumber("CPU-X2410")->GetObject();
			Assert.Equal(SectionType.PROCESSOR, option.m_section);
			Assert.True(option.m_bStandard && option.IsInFamily("120") && !option.IsInFamily("210"));
			Assert.Equal(420.00, option.GetPrice(1));
			Assert.Equal(357.00, option.GetPrice(2));
			Assert.Equal("cpu-x2410.png", option.m_info.GetBitmapPath());
			Assert.Single(option.m_info.GetLinks());
		}
	}

	public unsafe class DocumentTests
	{
		[Fact]
		public void ConfigurationAddedTotalledAndRemoved()
		{
			IDocument* pDoc = Utility.GetDoc();
			DocumentObject doc = pDoc->GetObject();
			int changes = 0;
			// Counts Changed events: adding and removing the one configuration together must raise
			// exactly two.
			EventHandler changed = delegate { changes++; };
			doc.Changed += changed;
			// CT-200 with its standard options: CPU-X2410, MEM-8G, HDD-500, PSU-650.
			IComponent* pConfig = ComponentBuilder.GetInstance()->Build((CTXmlBase*)CatalogTests.FindByPartNumber("CT-200"), true, 1, 0);
			Assert.Equal(4, pConfig->GetObject().m_children.Count);
			doc.AddConfiguration(pConfig);

			// List total 3,265.00 and dealer total 2,775.25, for the model plus its four standard
			// options.
			Assert.Equal(2490.00 + 420.00 + 95.00 + 120.00 + 140.00, doc.GetTotal(1), 2);
			Assert.Equal(2116.50 + 357.00 + 80.75 + 102.00 + 119.00, doc.GetTotal(2), 2);

			Module.DestroyConfiguration(pDoc, pConfig);
			// Once the configuration is destroyed and the handle released, the document is empty
			// and totals 0.
			Module.ReleaseHandle(Module.GetDocumentHandle(pDoc));
			Assert.Empty(doc.m_configurations);
			Assert.Equal(0.0, doc.GetTotal(1));
			Assert.Equal(2, changes);
			doc.Changed -= changed;
		}
	}

	public unsafe class PartTests
	{
		[Fact]
		public void TemplateAndComponentPartsGivePartNumbersAndPrices()
		{
			CTComponent* pTemplate = CatalogTests.FindByPartNumber("MEM-16G");
			IPart template = new TemplatePart(pTemplate);
			Assert.Equal("MEM-16G", template.get_PartNumber());
			Assert.Equal("$170.00", template.get_PriceStr(1));
			// 144.50 is the dealer price, 85% of the 170.00 list price.
			Assert.Equal(144.50, template.get_PriceValue(2));
			Assert.Equal(1012, template.get_ID());
			// MEM-16G is not a standard option, so it gives 0; the HDD-500 component below is one
			// and gives 1.
			Assert.Equal(0, template.IsStandard());

			IComponent* pComponent = template.GetComponent();
			// A part over the component built from the template keeps the template's ID 1012 and
			// its description.
			IPart part = new ComponentPart(pComponent);
			Assert.Equal("16 GB ECC memory module", part.get_Description());
			Assert.Equal("$144.50", part.get_PriceStr(2));
			Assert.Equal(1012, part.get_ID());
			Assert.Equal(1, new ComponentPart(ComponentObject.Create(CatalogTests.FindByPartNumber("HDD-500"), 1)).IsStandard());
			// Prices of 1,000 or more come with a thousands separator.
			Assert.Equal("$5,190.00", new TemplatePart(CatalogTests.FindByPartNumber("CR-300")).get_PriceStr(1));
		}
	}

	public class SecurityTests
	{
		[Fact]
		public unsafe void UserLevelAndPasswordsAreKept()
		{
			CSecurity security = CSecurity.GetInstance();
			Assert.Same(security, CSecurity.GetInstance());
			IntPtr text = Marshal.StringToHGlobalUni("operator");
			// SetUser takes a pointer to a pointer: cString is a block that holds the address of
			// the UTF-16 text.
			IntPtr cString = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(cString, text);

			security.SetUser(cString);
			security.SetUserLevel(2);
			Assert.Equal("operator", security.GetUser());
			Assert.Equal(2, security.GetUserLevel());
			// Password level 2 is accepted, while 3 and -1 are refused.
			Assert.True(security.SetEncryptedPwd(cString, 2));
			Assert.False(security.SetEncryptedPwd(cString, 3));
			Assert.False(security.SetEncryptedPwd(cString, -1));

			Marshal.FreeHGlobal(cString);
			Marshal.FreeHGlobal(text);
			// Destroy drops the instance, so the next GetInstance builds a new one.
			CSecurity.Destroy();
			Assert.NotSame(security, CSecurity.GetInstance());
		}
	}
}
