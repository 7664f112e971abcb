/*
 * Supplies a base smart-tag action list for the control designers, building a "Learning center"
 * group of menu entries that open web pages. Each action method shows the wait cursor and runs its
 * callback through ControlDesigner.InvokeTransactedChange on the designed component. It restores
 * the previous cursor in finally, even when the callback throws. The callbacks build a page
 * address from productName and pass it to Process.Start, which opens it with the system's default
 * handler. Subclasses list their own items first, then append these by calling CopyActionItemsTo
 * with base.GetSortedActionItems().
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Web.Configuration;
using System.Security.Permissions;
using System.Security.Principal;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using Telerik.WebControls.RadAjaxUtils;
using Telerik.RadAjaxPanelDesign;

namespace Telerik.WebControls.RadAjaxUtils
{
	internal class RadControlDesignerActionList : System.ComponentModel.Design.DesignerActionList
	{
		private ControlDesigner parent;
		/// <summary>
		/// Inserted into the menu labels and page paths; for example, the first label reads "Online
		/// Radajax examples".
		/// </summary>
		private string productName = "ajax";

		/// <summary>
		/// Passing parent.Component to the base makes Component the designed control; parent must
		/// not be null.
		/// </summary>
		public RadControlDesignerActionList(ControlDesigner parent)
			: base( parent.Component )
		{
			this.parent = parent;
		}
        
		/// <summary>
		/// The designer framework finds methods and properties by the name strings given here, so
		/// renaming a member without updating its string breaks that entry. All entries share the
		/// "Learning" category, so they stay grouped together.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();

			items.Add(new DesignerActionHeaderItem("Learning center:", "Learning"));
            
			items.Add(new DesignerActionMethodItem(this, "OpenOnlineExamples", string.Format("Online Rad{0} examples", productName), "Learning", "Open on-line examples"));
			items.Add(new DesignerActionMethodItem(this, "OpenHelp", string.Format("Online Rad{0} help", productName), "Learning", "Open on-line help"));
			items.Add(new DesignerActionMethodItem(this, "OpenCL", string.Format("Online Rad{0} Code Library projects", productName), "Learning", "Open on-line Code Library projects"));
			items.Add(new DesignerActionMethodItem(this, "OpenKB", string.Format("Online Rad{0} KB articles", productName), "Learning", "Open on-line KB articles"));


			items.Add(new DesignerActionHeaderItem("Search www.controls-vendor.example for:", "Learning"));
			// Binds a text box to the SearchString property by name; OpenSearch reads its value.
			items.Add(new DesignerActionPropertyItem("SearchString", "", "Learning", ""));
			items.Add(new DesignerActionMethodItem(this, "OpenSearch", "Search", "Learning", "Open on-line Telerik search"));
			items.Add(new DesignerActionMethodItem(this, "OpenSupportCenter", "Go to online Telerik support center", "Learning", "Go to on-line Telerik support center"));
            
			return items;
		}

		/// <summary>
		/// Appends the same item objects in source order, so subclass items placed earlier stay on
		/// top.
		/// </summary>
		public virtual void CopyActionItemsTo(DesignerActionItemCollection sourceCollection, DesignerActionItemCollection targetCollection)
		{
			foreach( DesignerActionItem item in  sourceCollection )
			{
				targetCollection.Add( item );
			}
		}

		#region Open Online Examples

		protected virtual void OpenOnlineExamples()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The string argument names the designer transaction; the callback's return value
				// decides whether that transaction is committed.
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenOnlineExamplesCallback), null, "OpenOnlineExamples");
			}
			finally
			{
				Cursor.Current = c;
			}
		}

		protected virtual void OpenHelp()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenHelpCallback), null, "OpenHelp");
			}
			finally
			{
				Cursor.Current = c;
			}
		}

		protected virtual void OpenKB()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenKBCallback), null, "OpenKB");
			}
			finally
			{
				Cursor.Current = c;
			}
		}

		protected virtual void OpenCL()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenCLCallback), null, "OpenCL");
			}
			finally
			{
				Cursor.Current = c;
			}
		}
		#endregion

		#region LearningCenter Methods

		/// <summary>
		/// Holds the last text typed into the menu's search box; it starts empty.
		/// </summary>
		internal string searchString = "";

		public virtual string SearchString
		{
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					searchString = value;
				}
				finally
				{
					Cursor.Current = c;
				}
			}
			get
			{
				// Both branches return the field's value, so a null field comes back as null;
				// OpenSearchCallback covers that case with ?? "".
				if (searchString != "")
					return searchString;
				else
					return "";
			}
		}

		protected virtual void OpenSearch()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenSearchCallback), null, "OpenSearch");
			}
			finally
			{
				Cursor.Current = c;
			}
		}

		#endregion
		#region OpenSupportCenter

		protected virtual void OpenSupportCenter()
		{
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(OpenSupportCenterCallback), null, "OpenSupportCenter");
			}
			finally
			{
				Cursor.Current = c;
			}
		}
		

		#endregion
		#region Properties

		/// <summary>
		/// Always reports true and ignores assignment, so the smart-tag panel is set to open
		/// automatically.
		/// </summary>
		public override bool AutoShow
		{
			set
			{
			}
			get
			{
				return true;
			}
		}

		#endregion
        #region Callback Methods

		/// <summary>
		/// Returning true commits the transaction opened by InvokeTransactedChange.
		/// </summary>
		protected virtual bool OpenOnlineExamplesCallback(object context)
		{
			System.Diagnostics.Process.Start(string.Format("http://www.controls-vendor.example/demos/aspnet/{0}/",productName));
			return true;
		}

		protected virtual bool OpenHelpCallback(object context)
		{
			System.Diagnostics.Process.Start(string.Format("http://www.controls-vendor.example/help/aspnet/{0}/ ",productName));
			return true;
		}


		protected virtual bool OpenKBCallback(object context)
		{
			System.Diagnostics.Process.Start(string.Format("http://www.controls-vendor.example/support/aspnet/kb/{0}/", productName));
			return true;
		}

		protected virtual bool OpenCLCallback(object context)
		{
			System.Diagnostics.Process.Start( string.Format("http://www.controls-vendor.example/community/aspnet/code-library/{0}/",productName));
			return true;
		}

		protected virtual bool OpenSearchCallback(object context)
		{
			// Uri.EscapeDataString percent-encodes the search text, so spaces or "&" cannot break
			// the query string; null becomes empty.
			System.Diagnostics.Process.Start(string.Format("http://search.controls-vendor.example/search?q={0}&btnG.x=0&btnG.y=0&btnG=Search&filter=0&output=xml_no_dtd&sort=date%3AD%3AL%3Ad1&client=telerik&oe=UTF-8&ie=UTF-8&proxystylesheet=telerik", Uri.EscapeDataString(SearchString ?? "")));
			return true;
		}

		protected virtual bool OpenSupportCenterCallback(object context)
		{
			// Uses a fixed path that does not depend on productName.
			System.Diagnostics.Process.Start("http://www.controls-vendor.example/support/");
			return true;
		}
	
		#endregion
	}

}
