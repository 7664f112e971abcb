/*
 * Drives the Configure Ajax Manager dialog from start to finish. Each test first queues an
 * Application.Idle handler that acts on the modal dialog once it is visible, then opens the dialog
 * in one of two ways: directly through RadAjaxManagerFormDesigner.EditProperties, or through the
 * AjaxSettings editor with DesignHost as provider. ShowDialog blocks until the handler clicks OK
 * or Cancel, so the assertions that follow see the result. Each test gets a new page holding the
 * manager and five controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stubs;
using Telerik.WebControls;
using Telerik.WebControls.Design.Ajax;
using Xunit;
using Button = System.Windows.Forms.Button;
using TreeView = System.Windows.Forms.TreeView;
using TreeNode = System.Windows.Forms.TreeNode;

namespace WebControls.Tests
{
	/// <summary>
	/// Drives the Configure Ajax Manager dialog as a user would: by its controls' names, checks
	/// and buttons, once it shows.
	/// </summary>
	public class ConfigureDialogTests
	{
		readonly RadAjaxManager manager = new RadAjaxManager();

		public ConfigureDialogTests()
		{
			HtmlForm form = new HtmlForm();
			form.ID = "form1";
			new Page().Controls.Add(form);
			manager.ID = "RadAjaxManager1";
			form.Controls.Add(manager);
			// Several kinds of control are placed here, but the first test expects the initiator
			// tree to list only RadAjaxManager1, Button1 and Button2, in page order.
			System.Web.UI.Control[] controls = { new System.Web.UI.WebControls.Button(), new System.Web.UI.WebControls.Button(),
				new System.Web.UI.WebControls.Label(), new RequiredFieldValidator(), new AjaxLoadingPanel() };
			string[] ids = { "Button1", "Button2", "Label1", "Validator1", "AjaxLoadingPanel1" };
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].ID = ids[i];
				form.Controls.Add(controls[i]);
			}
		}

		/// <summary>
		/// Runs the action on the dialog once it shows, whoever opens it; returns the handler that
		/// waits for it.
		/// </summary>
		internal static EventHandler WhenDialogShows(Action<Form> action)
		{
			// The variable is declared as null first so that the anonymous method can refer to
			// itself when it unsubscribes.
			EventHandler idle = null;
			idle = delegate
			{
				// Idle also fires inside the modal loop, so this runs while ShowDialog is
				// blocking. It scans the open forms because the code under test creates the dialog
				// instance.
				foreach (Form form in Application.OpenForms)
				{
					if (form is RadAjaxManagerFormDesigner && form.Visible)
					{
						// Unsubscribing before acting keeps the handler from running again on
						// later idles, such as those caused by the action's own clicks, and from
						// carrying over into the next test.
						Application.Idle -= idle;
						action(form);
						return;
					}
				}
			};
			Application.Idle += idle;
			// Returned so that a caller whose dialog may never open can remove the handler itself.
			return idle;
		}

		internal static T Find<T>(Form dialog, string name) where T : System.Windows.Forms.Control
		{
			// Searches nested controls too. If no control has that name, indexing [0] throws
			// IndexOutOfRangeException.
			return (T)dialog.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// The node of a control of the page's form, under "CONTROLS:" and "form1".
		/// </summary>
		internal static TreeNode Node(Form dialog, string tree, string text)
		{
			// Only the form node's direct children are searched. A missing text gives null, and
			// the caller's later .Checked access would then throw.
			foreach (TreeNode node in Find<TreeView>(dialog, tree).Nodes[0].Nodes[0].Nodes)
			{
				if (node.Text == text)
				{
					return node;
				}
			}
			return null;
		}

		[Fact]
		public void OkRebuildsTheSettingsFromTheCheckedNodes()
		{
			List<string> initiators = new List<string>();
			WhenDialogShows(delegate(Form dialog)
			{
				foreach (TreeNode node in Find<TreeView>(dialog, "tvInitiators").Nodes[0].Nodes[0].Nodes)
				{
					initiators.Add(node.Text);
				}
				Node(dialog, "tvInitiators", "Button1").Checked = true;
				Node(dialog, "tvUpdated", "Label1").Checked = true;
				Node(dialog, "tvUpdated", "Button2").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});

			new RadAjaxManagerFormDesigner().EditProperties(manager);

			Assert.Equal(new[] { "RadAjaxManager1", "Button1", "Button2" }, initiators);
			// Updated controls come out in page order, Button2 before Label1, not in the order
			// they were checked. LoadingPanelID stays empty because no panel was chosen.
			Assert.Equal("[{AjaxControlID:'Button1',UpdatedControls:[{ControlID:'Button2',LoadingPanelID:''},{ControlID:'Label1',LoadingPanelID:''}]}]",
				manager.AjaxSettings.SerializeToJavascript(manager));
			Assert.Same(manager, manager.AjaxSettings[0].UpdatedControls[0].parentManager);
		}

		[Fact]
		public void ExistingSettingShowsCheckedAndCancelKeepsIt()
		{
			// Seeds one setting, Button2 updating Label1, before the dialog opens. FindControl on
			// the manager searches its naming container, the page.
			manager.AjaxSettings.AddAjaxSetting(manager.FindControl("Button2"), manager.FindControl("Label1"));
			// Kept so the test can check that Cancel leaves this same object in place and not a
			// rebuilt copy.
			AjaxUpdatedControl label1 = manager.AjaxSettings[0].UpdatedControls[0];
			bool initiatorChecked = false, updatedChecked = false;
			WhenDialogShows(delegate(Form dialog)
			{
				TreeNode button2 = Node(dialog, "tvInitiators", "Button2");
				initiatorChecked = button2.Checked;
				Find<TreeView>(dialog, "tvInitiators").SelectedNode = button2;
				// Label1's check is read only after Button2 has been selected, because the updated
				// tree reflects the selected initiator's setting.
				updatedChecked = Node(dialog, "tvUpdated", "Label1").Checked;
				// Had OK been clicked, unchecking the initiator would have removed its setting;
				// Cancel must throw that change away.
				button2.Checked = false;
				Find<Button>(dialog, "btnCancel").PerformClick();
			});

			new RadAjaxManagerFormDesigner().EditProperties(manager);

			Assert.True(initiatorChecked);
			Assert.True(updatedChecked);
			AjaxSetting setting = (AjaxSetting)Assert.Single(manager.AjaxSettings);
			Assert.Same(label1, Assert.Single(setting.UpdatedControls));
		}

		[Fact]
		public void CheckedRootOfTheUpdatedTreeAddsNoControl()
		{
			WhenDialogShows(delegate(Form dialog)
			{
				Node(dialog, "tvInitiators", "Button1").Checked = true;
				// The updated tree's root node is checked too, yet the expected output holds only
				// Label1, so the root adds no control.
				Find<TreeView>(dialog, "tvUpdated").Nodes[0].Checked = true;
				Node(dialog, "tvUpdated", "Label1").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});

			new RadAjaxManagerFormDesigner().EditProperties(manager);

			Assert.Equal("[{AjaxControlID:'Button1',UpdatedControls:[{ControlID:'Label1',LoadingPanelID:''}]}]",
				manager.AjaxSettings.SerializeToJavascript(manager));
		}

		[Fact]
		public void SelectingTheRootInitiatorDisablesTheUpdatedTree()
		{
			bool enabled = true;
			WhenDialogShows(delegate(Form dialog)
			{
				TreeView initiators = Find<TreeView>(dialog, "tvInitiators");
				Node(dialog, "tvInitiators", "Button1").Checked = true;
				// Nodes[0] is the root, not a control. Selecting it must leave tvUpdated disabled
				// even though Button1 is checked.
				initiators.SelectedNode = initiators.Nodes[0];
				enabled = Find<TreeView>(dialog, "tvUpdated").Enabled;
				Find<Button>(dialog, "btnCancel").PerformClick();
			});

			new RadAjaxManagerFormDesigner().EditProperties(manager);

			Assert.False(enabled);
		}

		static UITypeEditor AjaxSettingsEditor(RadAjaxManager manager)
		{
			// Gets the editor the way a property grid does, from the Editor attribute on the
			// AjaxSettings property.
			return (UITypeEditor)TypeDescriptor.GetProperties(manager)["AjaxSettings"].GetEditor(typeof(UITypeEditor));
		}

		[Fact]
		public void AjaxSettingsEditorEditsTheSettingsInATransaction()
		{
			DesignHost host = new DesignHost();
			host.Add(manager);
			List<object> changed = new List<object>();
			// Records each component that the editor reports as changed through
			// IComponentChangeService.
			host.ComponentChanged += delegate(object sender, ComponentChangedEventArgs e) { changed.Add(e.Component); };
			WhenDialogShows(delegate(Form dialog)
			{
				Node(dialog, "tvInitiators", "Button2").Checked = true;
				Node(dialog, "tvUpdated", "Label1").Checked = true;
				Find<Button>(dialog, "btnOK").PerformClick();
			});

			// DesignHost is the provider here, so the editor finds IWindowsFormsEditorService,
			// IDesignerHost and IComponentChangeService through it.
			object result = AjaxSettingsEditor(manager).EditValue(new TypeDescriptorContext(manager), host, manager.AjaxSettings);

			Assert.Same(manager.AjaxSettings, result);
			Assert.Equal("[{AjaxControlID:'Button2',UpdatedControls:[{ControlID:'Label1',LoadingPanelID:''}]}]",
				manager.AjaxSettings.SerializeToJavascript(manager));
			// Expects exactly one committed transaction, named "ControlsToUpdateDesigner", and
			// exactly one change notice, naming the manager.
			Assert.Equal(new[] { "ControlsToUpdateDesigner" }, host.CommittedTransactions);
			Assert.Equal(new object[] { manager }, changed);
		}

		[Fact]
		public void AjaxSettingsEditorWithoutEditorServiceOpensNothing()
		{
			DesignHost host = new DesignHost();
			host.Add(manager);
			bool opened = false;
			// The handler is kept so it can be removed afterwards; the dialog should never show,
			// so the handler would otherwise stay subscribed.
			EventHandler idle = WhenDialogShows(delegate(Form dialog)
			{
				opened = true;
				Find<Button>(dialog, "btnCancel").PerformClick();
			});
			object value = new AjaxSettingsCollection();

			// A bare ServiceContainer offers no IWindowsFormsEditorService, so the editor returns
			// the value it was given and opens nothing.
			object result = AjaxSettingsEditor(manager).EditValue(new TypeDescriptorContext(manager), new ServiceContainer(), value);
			Application.Idle -= idle;

			Assert.Same(value, result);
			Assert.False(opened);
			Assert.Empty(host.CommittedTransactions);
		}
	}
}
