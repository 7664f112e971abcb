/*
 * Runs a modal property builder for a RadAjaxManager: the left tree lists controls that can start
 * AJAX requests, and for the selected initiator the right tree lists controls it should update,
 * with a property grid for the chosen updated control. Each initiator node caches, in its Tag, a
 * hidden TreeView of updated-control nodes; tvUpdated shows clones of that tree and writes them
 * back after each selection, and checked updated nodes carry an AjaxUpdatedControl in their Tag.
 * Only when the dialog closes with OK are the manager's AjaxSettings cleared and rebuilt from the
 * checked initiators and their cached trees.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using Telerik.WebControls.Design;
using Control = System.Web.UI.Control;
using TreeView = System.Windows.Forms.TreeView;
using TreeNode = System.Windows.Forms.TreeNode;

namespace Telerik.WebControls.Design.Ajax
{
	public class RadAjaxManagerFormDesigner : ControlBuilderForm
	{
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;
		private Hashtable controlsToUpdateHash = new Hashtable();
		/// <summary>
		/// Set by EditProperties; both trees are filled from this control's NamingContainer.
		/// </summary>
		private Control editedControl;
		/// <summary>
		/// Same object as editedControl, typed as the manager whose AjaxSettings pre-check nodes
		/// and are rewritten on OK.
		/// </summary>
		private RadAjaxManager ajaxManager;
		public RadAjaxManagerFormDesigner()
		{
			InitializeComponent();

		}

		protected  override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TreeView tvUpdated;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TreeView tvInitiators;

		private Control GetPageOrUserControl(Control control)
		{
			while(control != null && !(control is Page))
			{
				control = control.Parent;			
				if(control is System.Web.UI.UserControl)
				{
					break;
				}

			}

			if(control is Page || control is System.Web.UI.UserControl)
			{
				return control;
			}
		
			return null;
		}

		/// <summary>
		/// The control must be a RadAjaxManager or the cast throws before the dialog opens; Cancel
		/// or Close leaves AjaxSettings untouched.
		/// </summary>
		public void EditProperties(Control control)
		{
			this.editedControl = control;
			this.ajaxManager = (RadAjaxManager)control;
			FormInit();
			System.Windows.Forms.DialogResult result = this.ShowDialog();
			
			if(result == DialogResult.OK)
			{
				this.GetControls();
			}
		
			
			
		}

		/// <summary>
		/// A checked node that holds its AjaxUpdatedControl is added and its subtree is skipped, so
		/// a checked parent hides any checked descendants. A checked root holds none, so its children
		/// are still read.
		/// </summary>
		private void GetUpdatedControlsRecursive(TreeNode node, AjaxUpdatedControlsCollection updatedControls)
		{
			if(node.Checked && node.Tag is AjaxUpdatedControl)
			{
				updatedControls.Add(node.Tag as AjaxUpdatedControl);
				return;
			}	

			foreach(TreeNode nd in node.Nodes)
			{
				GetUpdatedControlsRecursive(nd,updatedControls);
			}
			
		}

		/// <summary>
		/// A checked initiator becomes one AjaxSetting named by its node text, filled from the
		/// checked nodes of its cached TreeView; descent stops there, so checked descendants of a
		/// checked initiator add no setting of their own. The root "CONTROLS:" cannot stay checked,
		/// so its children are always visited.
		/// </summary>
		private void ParseRecursive(TreeNode node, AjaxSettingsCollection ajaxSettings)
		{
			if(node.Checked)
			{
				AjaxSetting ajaxSetting = new AjaxSetting();
				ajaxSetting.AjaxControlID = node.Text;
				
				TreeView tv = node.Tag as TreeView;
				if(tv != null)
				{
					foreach(TreeNode nd2 in tv.Nodes)
					{
						this.GetUpdatedControlsRecursive(nd2, ajaxSetting.UpdatedControls);
					}
				}

				ajaxSettings.Add(ajaxSetting);
				return;
			}

			foreach(TreeNode nd in node.Nodes)
			{
				ParseRecursive(nd,ajaxSettings);
			}
		}

		private void GetControls()
		{
			
			
			// Settings are rebuilt from scratch, so unchecked initiators lose their settings.
			ajaxManager.AjaxSettings.Clear();
			foreach(TreeNode nd in this.tvInitiators.Nodes)
			{
				ParseRecursive(nd,ajaxManager.AjaxSettings);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.label3 = new System.Windows.Forms.Label();
			this.tvUpdated = new System.Windows.Forms.TreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tvInitiators = new System.Windows.Forms.TreeView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			this.btnApply.Name = "btnApply";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(592, 492);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(696, 492);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(760, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 7;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select the controls that will initiate AJAX requests:";
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(234)), ((System.Byte)(222)));
			this.propertyGrid1.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(234)), ((System.Byte)(222)));
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.propertyGrid1.HelpBackColor = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(234)), ((System.Byte)(222)));
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(256, 40);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(288, 392);
			this.propertyGrid1.TabIndex = 3;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
			this.label3.Location = new System.Drawing.Point(256, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(288, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Set additional properties for the updated control:";
			// 
			// tvUpdated
			// 
			this.tvUpdated.CheckBoxes = true;
			this.tvUpdated.HideSelection = false;
			this.tvUpdated.ImageIndex = -1;
			this.tvUpdated.Location = new System.Drawing.Point(16, 40);
			this.tvUpdated.Name = "tvUpdated";
			this.tvUpdated.SelectedImageIndex = -1;
			this.tvUpdated.Size = new System.Drawing.Size(224, 392);
			this.tvUpdated.TabIndex = 1;
			this.tvUpdated.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvUpdated_AfterCheck);
			this.tvUpdated.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvUpdated_AfterSelect);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(212)), ((System.Byte)(195)));
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.tvUpdated);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.propertyGrid1);
			this.panel1.Location = new System.Drawing.Point(226, 41);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(568, 445);
			this.panel1.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
			this.label2.Location = new System.Drawing.Point(16, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(232, 32);
			this.label2.TabIndex = 4;
			this.label2.Text = "Select the controls that need to be updated by the respective AJAX request:";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
			this.label4.Location = new System.Drawing.Point(24, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Telerik RadAjax Property Builder";
			// 
			// tvInitiators
			// 
			this.tvInitiators.CheckBoxes = true;
			this.tvInitiators.HideSelection = false;
			this.tvInitiators.ImageIndex = -1;
			this.tvInitiators.Location = new System.Drawing.Point(16, 80);
			this.tvInitiators.Name = "tvInitiators";
			this.tvInitiators.SelectedImageIndex = -1;
			this.tvInitiators.Size = new System.Drawing.Size(208, 392);
			this.tvInitiators.TabIndex = 2;
			this.tvInitiators.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvInitiators_AfterCheck);
			this.tvInitiators.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvInitiators_AfterSelect);
			// 
			// RadAjaxManagerFormDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 528);
			this.ControlBox = false;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tvInitiators);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.Name = "RadAjaxManagerFormDesigner";
			this.Text = "RadAjaxManager Property Builder";
			this.Controls.SetChildIndex(this.btnApply, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.tvInitiators, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		private TreeNode GetTreeViewNodeByTextRecursive(TreeNode node, string text)
		{
			foreach(TreeNode n in node.Nodes)
			{
				if(n.Text.Equals(text))
				{
					return n;
				}

				TreeNode nn = GetTreeViewNodeByTextRecursive(n, text);
				if(nn != null)
				{
					return nn;
				}
			}

			return null;
		}

		private TreeNode GetTreeViewNodeByText(TreeView tree, string text)
		{
			foreach(TreeNode n in tree.Nodes)
			{
				if(n.Text.Equals(text))
				{
					return n;
				}

				TreeNode nn = GetTreeViewNodeByTextRecursive(n, text);
				if(nn != null)
				{
					return nn;
				}
			}

			return null;
		}

		private void SetNodeColorRecursive(TreeNode node, Color color)
		{
			foreach(TreeNode nd in node.Nodes)
			{
				nd.ForeColor = color;
				SetNodeColorRecursive(nd, color);
			}
			
		}

		private void SetNodeColor(TreeView tree, Color color)
		{
			foreach(TreeNode node in tree.Nodes)
			{
				node.ForeColor = color;
				SetNodeColorRecursive(node, color);
			}
		}

		/// <summary>
		/// The root must be added before recursing, because RecursivePopulateTreeView decides what
		/// to list by which TreeView the node belongs to; its "CONTROLS:" text is what the event
		/// handlers test to recognise the root.
		/// </summary>
		private void PopulateTreeview(TreeView tv)
		{
			TreeNode rootNode = new TreeNode("CONTROLS:");
			tv.Nodes.Clear();
			tv.Nodes.Add(rootNode);
			RecursivePopulateTreeView(editedControl.NamingContainer, rootNode);
			tv.ExpandAll();

		}

		private bool IsSelected(string controlID)
		{
			foreach(AjaxSetting setting in ajaxManager.AjaxSettings)
			{
				if(controlID.Equals(setting.AjaxControlID))
				{
					return true;
				}
			}

			return false;

		}

		/// <summary>
		/// Reads the selected initiator, so while an updated-controls tree is being filled the
		/// initiator must already be selected; for the root nothing is pre-checked.
		/// </summary>
		private bool IsForUpdate(string updatedControlID)
		{
			if(!tvInitiators.SelectedNode.Text.Equals("CONTROLS:"))
			{
				foreach(AjaxSetting setting in ajaxManager.AjaxSettings)
				{
					if(setting.AjaxControlID.Equals(tvInitiators.SelectedNode.Text))
					{
						foreach(AjaxUpdatedControl uc in setting.UpdatedControls)
						{
							if(uc.ControlID.Equals(updatedControlID))
							{
								return true;
							}
						}
					}
				}
			}
			return false;

		}

		/// <summary>
		/// A skipped control takes its children with it: Content and AjaxLoadingPanel controls are
		/// never listed, labels and validators are not offered as initiators, and the manager
		/// itself appears only as an initiator. Controls with an empty or blank ID are skipped with
		/// their whole subtree too.
		/// </summary>
		private void RecursivePopulateTreeView(Control parent, TreeNode node)
		{
			foreach(Control ctrl in parent.Controls)
			{
				if(ctrl is Content)
				{
					continue;
				}

				if(node.TreeView == this.tvInitiators && (ctrl is System.Web.UI.WebControls.Label || ctrl is BaseValidator))
				{
					continue;
				}

				if(node.TreeView != this.tvInitiators && ctrl is RadAjaxManager)
				{
					continue;
				}

				if(ctrl is AjaxLoadingPanel)
				{
					continue;
				}

				if(ctrl.ID != null && ctrl.ID != string.Empty && ctrl.ID.Trim().Length > 0)
				{
					TreeNode newNode = new TreeNode();
					newNode.Text = ctrl.ID;
					node.Nodes.Add(newNode);

					if(node.TreeView == this.tvInitiators)
					{
						if(IsSelected(ctrl.ID))
						{
							newNode.Checked = true;
							// Selecting the node must come before PopulateTreeview below, since
							// IsForUpdate pre-checks nodes for whichever initiator is selected.
							newNode.TreeView.SelectedNode = newNode;

							TreeView updatedControlsTree = newNode.Tag as TreeView;
							if(updatedControlsTree == null)
							{
								updatedControlsTree = new TreeView();
								PopulateTreeview(updatedControlsTree);
								
								newNode.Tag = updatedControlsTree;

								// UpdateNodes attaches the setting's existing AjaxUpdatedControl
								// objects to matching nodes, so the property grid edits those same
								// objects.
								AjaxSetting setting = this.GetAjaxSetting(newNode.Text);
								if(setting != null)
								{
									RecursivePopulateAjaxUpdateControls(updatedControlsTree, setting);
								}
							}
						}
					}
					else
					{
						if(IsForUpdate(ctrl.ID))
						{
							newNode.Checked = true;
						}
					
					}

					RecursivePopulateTreeView(ctrl, newNode);
				}
			}
		}

		private void FormInit()
		{
			PopulateTreeview(this.tvInitiators);

		}

		/// <summary>
		/// Checking a node selects it so AfterSelect refreshes the right pane; when it is already
		/// selected no selection event fires, so the handler is called directly and tvUpdated's
		/// enabled state follows the new check.
		/// </summary>
		private void tvInitiators_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(tvInitiators.SelectedNode != e.Node)
			{
				tvInitiators.SelectedNode = e.Node;
			}
			else
			{
				this.tvInitiators_AfterSelect(sender, e);
			}
		}

		/// <summary>
		/// On a match the node is checked and tagged with the setting's own AjaxUpdatedControl,
		/// given the manager's site, and its subtree is not searched.
		/// </summary>
		private void UpdateNodes(TreeNode node, AjaxSetting ajaxSetting)
		{
			foreach(AjaxUpdatedControl uc in ajaxSetting.UpdatedControls)
			{
				if(uc.ControlID == node.Text)
				{
					node.Checked = true;
					node.Tag = uc;
					uc.Site = ajaxManager.Site;
					return;
				}
			}

			foreach(TreeNode nd in node.Nodes)
			{
				UpdateNodes(nd, ajaxSetting);
			}
		}

		private void RecursivePopulateAjaxUpdateControls(TreeView tv, AjaxSetting ajaxSetting)
		{
			foreach(TreeNode node in tv.Nodes)
			{
				UpdateNodes(node, ajaxSetting);
			}

		}

		private AjaxSetting GetAjaxSetting(string controlID)
		{
			foreach(AjaxSetting setting in ajaxManager.AjaxSettings)
			{
				if(setting.AjaxControlID == controlID)
				{
					return setting;
				}
			}

			return null;

		}

		private void tvInitiators_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Text.Equals("CONTROLS:"))
			{
				// The root has no updated controls of its own.
				tvUpdated.Enabled = false;
				if(e.Node.Checked)
				{
					MessageBox.Show("This node can't be checked!");
					e.Node.Checked = false;
				}
			}
			else
			{
				// The updated-controls tree is built once per initiator and kept in its Tag, so
				// later selections reuse it with the user's earlier checks.
				TreeView updatedControlsTreeView = e.Node.Tag as TreeView;
				if(updatedControlsTreeView == null)
				{
					updatedControlsTreeView = new TreeView();
					PopulateTreeview(updatedControlsTreeView);

					e.Node.Tag = updatedControlsTreeView;
					AjaxSetting setting = GetAjaxSetting(e.Node.Text);
					if(setting != null)
					{
						RecursivePopulateAjaxUpdateControls(updatedControlsTreeView, setting);
					}
				}

				tvUpdated.Nodes.Clear();
				foreach(TreeNode nd in updatedControlsTreeView.Nodes)
				{
					// tvUpdated holds clones, so edits there reach the cached tree only through
					// UpdateTagTreeview.
					tvUpdated.Nodes.Add(nd.Clone() as TreeNode);
				}
				tvUpdated.ExpandAll();

				// Updated controls can be edited only for a checked initiator.
				tvUpdated.Enabled = e.Node.Checked;
				propertyGrid1.SelectedObject = null;
				propertyGrid1.Refresh();
			}
		}

		/// <summary>
		/// Cancel makes EditProperties skip GetControls.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Replaces the selected initiator's cached tree with clones of tvUpdated; it expects that
		/// Tag to be the TreeView built in tvInitiators_AfterSelect.
		/// </summary>
		private void UpdateTagTreeview()
		{
			TreeView tv = tvInitiators.SelectedNode.Tag as TreeView;
			tv.Nodes.Clear();
			foreach(TreeNode nd in tvUpdated.Nodes)
			{
				tv.Nodes.Add(nd.Clone() as TreeNode);
			}

		}

		private void tvUpdated_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Text.Equals("CONTROLS:"))
			{
				return;
			}

			// Checking a node that has no tag creates its AjaxUpdatedControl; unchecking leaves
			// the tag in place, and GetUpdatedControlsRecursive skips unchecked nodes, so such a
			// tag is not saved.
			AjaxUpdatedControl uc = e.Node.Tag as AjaxUpdatedControl;
			if(e.Node.Checked && uc == null)
			{
				uc = new AjaxUpdatedControl();
				uc.ControlID = e.Node.Text;
				uc.Site = ajaxManager.Site;
				e.Node.Tag = uc;
			}
			propertyGrid1.SelectedObject = uc;
			propertyGrid1.Refresh();
			UpdateTagTreeview();

		}

		/// <summary>
		/// Same select-or-call-directly pattern as tvInitiators_AfterCheck, so each check change
		/// refreshes the grid and the cached tree.
		/// </summary>
		private void tvUpdated_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(tvUpdated.SelectedNode != e.Node)
			{
				tvUpdated.SelectedNode = e.Node;
			}
			else
			{
				this.tvUpdated_AfterSelect(sender, e);
			}

		}
	}
}
