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
		private ConfigSelectW m_ConfigSelectW;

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
			m_ConfigSelectW = new ConfigSelectW();
			m_ConfigSelectW.SetTitle("New configuration: choose a model");
			m_ConfigSelectW.SetContentPanel(catalogW);
			m_ConfigSelectW.AddListener(this);
			AddListener(m_ConfigSelectW);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			m_ConfigSelectW.ShowDialog();
		}

		public ConfigSelectW GetConfigSelectW()
		{
			return m_ConfigSelectW;
		}

		// The configuration of the chosen model joins the quote and the configurator opens on it.
		public unsafe void On_ConfigureSelectedModel(IMVCComponent sender, MVCArgs args)
		{
			CTComponent* pTemplate = m_CatalogModel.GetConfigTemplate();
			if (pTemplate == null)
				return;
			m_configComponent = ComponentBuilder.GetInstance()->Build((CTXmlBase*)pTemplate, true, 1, 0);
			GetDoc()->GetObject().AddConfiguration(m_configComponent);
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
