/*
 * Gives RadAjaxPanel its design-time behaviour. ActionList puts four panel properties on the smart
 * tag. Each setter shows a wait cursor and passes the new value through InvokeTransactedChange to
 * a callback, and the callback writes it with a TypeDescriptor property descriptor.
 * PanelDesignerNET2 adds one cached ActionList to the base smart-tag lists and turns the panel's
 * BackImageUrl, HorizontalAlign and Wrap into CSS for the design surface.
 */
using System;
using System.Web.UI.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Web.UI;
using Telerik.RadAjaxPanelDesign;
using Telerik.WebControls;
using Telerik.WebControls.Design;
using Telerik.WebControls.RadAjaxUtils;


namespace Telerik.RadAjaxPanelDesign
{
	internal class ActionList : Telerik.WebControls.RadAjaxUtils.RadControlDesignerActionList
	{
		public ActionList(ControlDesigner designer) : base(designer)
		{
		}

		/// <summary>
		/// Each property item names a public property of this class by its exact string, so
		/// renaming one of the four properties below without updating its string here breaks that
		/// smart-tag entry. The base class's items go into the same collection after these.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection collection = new DesignerActionItemCollection();

			collection.Add(new DesignerActionHeaderItem("General Features:", "General"));
			collection.Add(new DesignerActionPropertyItem("EnableAJAX", "Enable AJAX", "General", ""));
			collection.Add(new DesignerActionPropertyItem("EnableOutsideScripts", "Enable execution of out-of-panel JavaScript", "General", ""));
			collection.Add(new DesignerActionPropertyItem("EnablePageHeadUpdate", "Enable update of Page <head> element", "General", ""));
			collection.Add(new DesignerActionPropertyItem("LoadingPanelID", "Choose LoadingPanelID:", "General", ""));

			CopyActionItemsTo(base.GetSortedActionItems(), collection);
			return collection;
		}

		public bool EnableAJAX
		{
			get
			{
				return ((RadAjaxPanel)Component).EnableAJAX;
			}
			set
			{
				// The previous cursor is restored in finally, so a failing change still puts the
				// pointer back. Every setter below repeats this pattern.
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new System.Web.UI.Design.TransactedChangeCallback(EnableAJAXCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		/// <summary>
		/// The converter fills the smart tag's list with the IDs of loading panels in the same
		/// container while still accepting typed text.
		/// </summary>
		[TypeConverter(typeof(LoadingPanelIDConverter))]
		public string LoadingPanelID
		{
			get
			{
				return ((RadAjaxPanel)Component).LoadingPanelID;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new System.Web.UI.Design.TransactedChangeCallback(LoadingPanelIDCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		public bool EnableOutsideScripts
		{
			get
			{
				return ((RadAjaxPanel)Component).EnableOutsideScripts;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new System.Web.UI.Design.TransactedChangeCallback(EnableOutsideScriptsCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		public bool EnablePageHeadUpdate
		{
			get
			{
				return ((RadAjaxPanel)Component).EnablePageHeadUpdate;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new System.Web.UI.Design.TransactedChangeCallback(EnablePageHeadUpdateCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		protected bool EnableAJAXCallback(object context)
		{
			// A non-bool context flips the current value, so with EnableAJAX true and a null
			// context the flag becomes false. The setter always passes a bool, which overrides the
			// flip.
			bool enable = !((RadAjaxPanel)Component).EnableAJAX;
			if(context is bool)
			{
				enable = (bool)context;
			}
			// The value is written through the property descriptor rather than the property
			// itself, so the designer sees the change inside the open transaction. Returning true
			// lets InvokeTransactedChange commit it.
			TypeDescriptor.GetProperties(typeof(RadAjaxPanel))["EnableAJAX"].SetValue(Component, enable);
			return true;
		}

		protected bool LoadingPanelIDCallback(object context)
		{
			// A null context passes the cast and clears the ID, but any non-string context throws
			// InvalidCastException.
			TypeDescriptor.GetProperties(typeof(RadAjaxPanel))["LoadingPanelID"].SetValue(Component, (string)context);
			return true;
		}

		protected bool EnableOutsideScriptsCallback(object context)
		{
			bool enable = !((RadAjaxPanel)Component).EnableOutsideScripts;
			if(context is bool)
			{
				enable = (bool)context;
			}
			TypeDescriptor.GetProperties(typeof(RadAjaxPanel))["EnableOutsideScripts"].SetValue(Component, enable); 
			return true;
		}

		protected bool EnablePageHeadUpdateCallback(object context)
		{
			bool enable = !((RadAjaxPanel)Component).EnablePageHeadUpdate;
			if(context is bool)
			{
				enable = (bool)context;
			}
			TypeDescriptor.GetProperties(typeof(RadAjaxPanel))["EnablePageHeadUpdate"].SetValue(Component, enable); 
			return true;
		}		
	}

	internal class PanelDesignerNET2 : System.Web.UI.Design.ContainerControlDesigner
	{
		private ActionList actions;
		public PanelDesignerNET2()
		{
		}

		/// <summary>
		/// Specifies the smart tag actions
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// A new collection is built on each read, but it always holds the same cached
				// ActionList.
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(base.ActionLists);
				actionLists.Add(Actions);
				return actionLists;
			}
		}

		private ActionList Actions
		{
			get
			{
				if(actions==null)
				{
					actions = new ActionList(this);
				}
				return actions;
			}
		}

		/// <summary>
		/// Adds the property addition to the new designer
		/// </summary>
		protected override void AddDesignTimeCssAttributes(IDictionary styleAttributes) 
		{
			RadAjaxPanel panel = (RadAjaxPanel) Component;
		
			string imageUrl = panel.BackImageUrl;
			// A whitespace-only URL is treated as empty. No background is written when the URL
			// resolution service is unavailable.
			if (imageUrl.Trim().Length > 0) 
			{
				IUrlResolutionService urlResSvc = (IUrlResolutionService) GetService(typeof(IUrlResolutionService));
				if (urlResSvc != null) 
				{
					imageUrl = urlResSvc.ResolveClientUrl(imageUrl);
					styleAttributes["background-image"] = "url(" + imageUrl + ")";
				}
			}
	
			HorizontalAlign align = panel.HorizontalAlign;
			if (align != HorizontalAlign.NotSet) 
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(HorizontalAlign));
				// The enum converter gives the member name, which is lowercased to a CSS keyword;
				// for example, HorizontalAlign.Center becomes "center".
				styleAttributes["text-align"] = converter.ConvertToInvariantString(align).ToLowerInvariant();
			}
	
			if (!panel.Wrap) 
			{
				styleAttributes["white-space"] = "nowrap";
			}
	
			// The base call runs last and receives the entries set above in the same dictionary.
			base.AddDesignTimeCssAttributes(styleAttributes);
		}//AddDesignTimeCssAttributes

	}//class PanelDesignerNET2

}//namespace Telerik.RadAjaxPanelDesign
