/*
 * Opens the Configure Ajax Manager dialog as a designer's property grid does: through the editor of
 * the manager's AjaxSettings property, with stubs/DesignHost.cs as the designer's host. After the
 * dialog closes it prints the settings and the transactions that the host saw committed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stubs;
using Telerik.WebControls;

namespace ConfigureAjaxManager
{
	class Program
	{
		[STAThread]
		static void Main()
		{
			Page page = new Page();
			HtmlForm form = new HtmlForm();
			form.ID = "form1";
			page.Controls.Add(form);

			RadAjaxManager manager = new RadAjaxManager();
			manager.ID = "RadAjaxManager1";
			Button button = new Button();
			button.ID = "Button1";
			Panel panel = new Panel();
			panel.ID = "Panel1";
			TextBox textBox = new TextBox();
			textBox.ID = "TextBox1";
			panel.Controls.Add(textBox);
			Label label = new Label();
			label.ID = "Label1";
			AjaxLoadingPanel loadingPanel = new AjaxLoadingPanel();
			loadingPanel.ID = "AjaxLoadingPanel1";
			foreach (Control control in new Control[] { manager, button, panel, label, loadingPanel })
			{
				form.Controls.Add(control);
			}

			DesignHost host = new DesignHost();
			host.Add(manager);
			host.Add(loadingPanel);

			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(manager)["AjaxSettings"].GetEditor(typeof(UITypeEditor));
			editor.EditValue(new TypeDescriptorContext(manager), host, manager.AjaxSettings);

			foreach (AjaxSetting setting in manager.AjaxSettings)
			{
				Console.WriteLine(setting.AjaxControlID);
				foreach (AjaxUpdatedControl updatedControl in setting.UpdatedControls)
				{
					Console.WriteLine("  updates {0}, LoadingPanelID '{1}'", updatedControl.ControlID, updatedControl.LoadingPanelID);
				}
			}
			foreach (string transaction in host.CommittedTransactions)
			{
				Console.WriteLine("committed: " + transaction);
			}
		}
	}
}
