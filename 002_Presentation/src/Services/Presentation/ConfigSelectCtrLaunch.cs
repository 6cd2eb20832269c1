using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.Controller
{
	internal partial class ConfigSelectCtr
	{
		// The model selection: CatalogW in ConfigSelectW, through CatalogCtr and CatalogModel.
		public void LaunchWizard()
		{
			Initialize();
			m_CatalogModel = new CatalogModel();
			CatalogCtr catalogCtr = new CatalogCtr();
			catalogCtr.Initialize();
			CatalogW catalogW = new CatalogW();
			new MVC(m_CatalogModel, catalogW, catalogCtr);
			AddChild("Catalog", catalogCtr);
			ConfigSelectW selectW = new ConfigSelectW();
			selectW.SetTitle("New configuration: choose a model");
			selectW.SetContentPanel(catalogW);
			selectW.AddListener(this);
			AddListener(selectW);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			selectW.ShowDialog();
		}

		// The configuration of the chosen model joins the quote and the configurator opens on it.
		public unsafe void On_ConfigureSelectedModel(IMVCComponent sender, MVCArgs args)
		{
			CTComponent* pTemplate = m_CatalogModel.GetConfigTemplate();
			if (pTemplate == null)
				return;
			IComponent* pConfig = ComponentBuilder.GetInstance()->Build((CTXmlBase*)pTemplate, true, 1, 0);
			GetDoc()->GetObject().AddConfiguration(pConfig);
			Configure(pConfig);
		}

		// The configurator opens on a configuration that has joined the quote; Cancel takes it out again (On_Cancel).
		public unsafe void Configure(IComponent* pConfig)
		{
			m_configComponent = pConfig;
			ContainerCtr containerCtr = new ContainerCtr();
			AddChild("Container", containerCtr);
			containerCtr.Configure(m_configComponent, true);
			m_configComponent = (IComponent*)0;
			RemoveChild("Container");
		}

		public unsafe IDocument* GetDoc()
		{
			return Utility.GetDoc();
		}
	}
}
