/*
 * Provides the smart-tag action list for the AjaxLoadingPanel designer: four editable panel
 * settings, followed by the inherited learning-center entries. Getters cast Component to
 * AjaxLoadingPanel and read the value directly. Setters route the new value through
 * InvokeTransactedChange into a callback that writes it with a TypeDescriptor property descriptor.
 * Writing that way lets the design host see the change as a component change, which a plain
 * assignment would not.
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
using Telerik.WebControls;
using Telerik.WebControls.RadAjaxUtils;

namespace Telerik.RadAjaxPanelDesign
{
	internal class LoadingPanelActionList : Telerik.WebControls.RadAjaxUtils.RadControlDesignerActionList
	{

		public LoadingPanelActionList(ControlDesigner designer) : base(designer)
		{
		}
        
		/// <summary>
		/// Own items come first and the base items are appended after them, so the general settings
		/// appear above the learning center.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			
			items.Add(new DesignerActionHeaderItem("General Features:", "General"));
            
			// Each name string must match a property of this class below, because the menu binds
			// to it by name.
			items.Add(new DesignerActionPropertyItem("IsSticky", "Is sticky", "General", ""));
			items.Add(new DesignerActionPropertyItem("InitialDelayTime", "Initial delay time", "General", ""));
			items.Add(new DesignerActionPropertyItem("MinDisplayTime", "Min display time", "General", ""));
			items.Add(new DesignerActionPropertyItem("Transparency", "Transparency", "General", ""));

			CopyActionItemsTo( base.GetSortedActionItems(), items );

			return items;
		}

		#region Properties

		public bool IsSticky
		{
			get
			{
				// Throws InvalidCastException if the designed component is not an
				// AjaxLoadingPanel.
				return ((AjaxLoadingPanel)Component).IsSticky;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					// The boxed bool becomes the callback's context; the transaction description
					// is empty.
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(IsStickyCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public int InitialDelayTime
		{
			get
			{
				return ((AjaxLoadingPanel)Component).InitialDelayTime;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(InitialDelayTimeCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public int MinDisplayTime
		{
			get
			{
				return ((AjaxLoadingPanel)Component).MinDisplayTime;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(MinDisplayTimeCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}
		}

		public int Transparency
		{
			get
			{
				return ((AjaxLoadingPanel)Component).Transparency;
			}
			set
			{
				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(TransparencyCallback), value, "");
				}
				finally
				{
					Cursor.Current = c;
				}
			}

		}

		
		#endregion
		#region  Callback Methods

		protected bool IsStickyCallback(object context)
		{
			// Starts from the inverse of the current value and keeps it only when context is not a
			// bool. The setter always passes a bool, so in practice the passed value is written: a
			// context of true sets IsSticky to true.
			bool isSticky = !((AjaxLoadingPanel)Component).IsSticky;
			if(context is bool)
			{
				isSticky = (bool)context;
			}
			System.ComponentModel.TypeDescriptor.GetProperties(typeof(AjaxLoadingPanel))["IsSticky"].SetValue(Component, isSticky);

			return true;
		}


		protected bool InitialDelayTimeCallback(object context)
		{
			// Unboxing requires a boxed int: another type throws InvalidCastException, and null
			// throws NullReferenceException. The setter always passes an int.
			TypeDescriptor.GetProperties(typeof(AjaxLoadingPanel))["InitialDelayTime"].SetValue(Component, (int)context);
			return true;            
		}

		protected bool MinDisplayTimeCallback(object context)
		{
			TypeDescriptor.GetProperties(typeof(AjaxLoadingPanel))["MinDisplayTime"].SetValue(Component, (int)context);
			return true;            
		}

		protected bool TransparencyCallback(object context)
		{
			TypeDescriptor.GetProperties(typeof(AjaxLoadingPanel))["Transparency"].SetValue(Component, (int)context);

			return true;
		}

		#endregion
	}

}
