/*
 * Provides the smart-tag action list for the RadAjaxManager designer: an entry that opens the
 * manager's configuration form, four manager settings, then the inherited learning-center entries.
 * Getters cast Component to RadAjaxManager and read the value directly. Setters pass the new value
 * through InvokeTransactedChange to callbacks that write it with TypeDescriptor property
 * descriptors. Each edit therefore happens inside a designer transaction. Component must be a
 * RadAjaxManager, or every getter and callback throws InvalidCastException.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Security.Principal;
using System.Resources;
using System.Web.UI.Design;
using System.Windows.Forms;
using Telerik.WebControls.RadAjaxUtils;

namespace Telerik.WebControls.Design.Ajax
{
	internal class ActionList : Telerik.WebControls.RadAjaxUtils.RadControlDesignerActionList
	{
		public ActionList(ControlDesigner designer) : base(designer)
		{
		}
        
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
            
			// Placed before the header but in the same "General" category, so the configure entry
			// appears at the top of that group.
			items.Add(new DesignerActionMethodItem(this, "OpenConfigure", "Configure Ajax Manager", "General", "Configure Ajax Manager"));

			items.Add(new DesignerActionHeaderItem("General Features:", "General"));

			items.Add(new DesignerActionPropertyItem("EnableAJAX", "Enable AJAX", "General", ""));
			items.Add(new DesignerActionPropertyItem("EnableOutsideScripts", "Enable execution of all JavaScript", "General", ""));
			items.Add(new DesignerActionPropertyItem("EnablePageHeadUpdate", "Enable update of Page <head> element", "General", ""));
			// The menu reads this property from the action list, so it gets the converter declared
			// on the property below.
			items.Add(new DesignerActionPropertyItem("DefaultLoadingPanelID", "Choose DefaultLoadingPanelID:", "General", ""));

			CopyActionItemsTo( base.GetSortedActionItems(), items );
            
			return items;
		}
        #region Configure Action

		/// <summary>
		/// Unlike the other actions, this one does not switch to the wait cursor.
		/// </summary>
		protected void OpenConfigure()
		{
			ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenConfigureCallback), null, "OpenConfigure");
		}

		private bool OpenConfigureCallback( object context )
		{
			// Returns true whatever the form does, so the surrounding transaction is always
			// committed unless ShowDesignForm throws.
			Telerik.WebControls.Design.Ajax.RadAjaxManagerDesigner.ShowDesignForm( (RadAjaxManager)Component );
			return true;
		}

		#endregion
		#region Properties


		/// <summary>
		/// The TypeConverter attribute sits on the action-list property because that property, not
		/// the manager's, is what the smart-tag menu edits.
		/// </summary>
		[TypeConverter(typeof(Telerik.WebControls.LoadingPanelIDConverter))]
		public string DefaultLoadingPanelID
		{
			get
			{
				return ((RadAjaxManager)Component).DefaultLoadingPanelID;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(DefaultLoadingPanelIDCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public bool EnableAJAX
		{
			get
			{
				return ((RadAjaxManager)Component).EnableAJAX;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(EnableAJAXCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public bool EnableOutsideScripts
		{
			get
			{
				return ((RadAjaxManager)Component).EnableOutsideScripts;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(EnableOutsideScriptsCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public bool EnablePageHeadUpdate
		{
			get
			{
				return ((RadAjaxManager)Component).EnablePageHeadUpdate;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(EnablePageHeadUpdateCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}
		#endregion
		#region  Callback Methods

		protected bool DefaultLoadingPanelIDCallback(object context)
		{
			// The string cast lets null through, so clearing the choice writes null to the
			// manager.
			System.ComponentModel.TypeDescriptor.GetProperties(typeof(RadAjaxManager))["DefaultLoadingPanelID"].SetValue(Component, (string)context);
			return true;
		}


		protected bool EnableAJAXCallback(object context)
		{
			// Starts from the inverse of the current value and keeps it only when context is not a
			// bool. Because the setter always passes a bool, the chosen value is what gets
			// written.
			bool enable = !((RadAjaxManager)Component).EnableAJAX;
			if(context is bool)
			{
				enable = (bool)context;
			}

			System.ComponentModel.TypeDescriptor.GetProperties(typeof(RadAjaxManager))["EnableAJAX"].SetValue(Component, enable);

			return true;
		}
		

		protected bool EnableOutsideScriptsCallback(object context)
		{
			// Same rule as EnableAJAXCallback, applied to EnableOutsideScripts.
			bool enable = !((RadAjaxManager)Component).EnableOutsideScripts;
			if(context is bool)
			{
				enable = (bool)context;
			}

			System.ComponentModel.TypeDescriptor.GetProperties(typeof(RadAjaxManager))["EnableOutsideScripts"].SetValue(Component, enable);

			return true;
		}


		protected bool EnablePageHeadUpdateCallback(object context)
		{
			// Same rule as EnableAJAXCallback, applied to EnablePageHeadUpdate.
			bool enable = !((RadAjaxManager)Component).EnablePageHeadUpdate;
			if(context is bool)
			{
				enable = (bool)context;
			}

			System.ComponentModel.TypeDescriptor.GetProperties(typeof(RadAjaxManager))["EnablePageHeadUpdate"].SetValue(Component, enable);

			return true;
		}
		#endregion
	}



}
