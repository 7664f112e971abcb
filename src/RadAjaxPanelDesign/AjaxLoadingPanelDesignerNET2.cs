/*
 * Designer for the loading panel that adds its LoadingPanelActionList after the action lists
 * supplied by ContainerControlDesigner.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Security.Principal;
using System.Collections.Generic;
using System.Resources;
using System.Web.UI.Design;
using Telerik.WebControls.RadAjaxUtils;

namespace Telerik.RadAjaxPanelDesign
{
    /// <summary>
    /// Provides designer support for the AjaxLoadingPanel Web control.
    /// </summary>
	internal class AjaxLoadingPanelDesignerNET2 : ContainerControlDesigner
	{
		public AjaxLoadingPanelDesignerNET2()
		{
		}

		LoadingPanelActionList actions;

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// A new collection is built on every read, with the base lists first and this
				// designer's list last.
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(base.ActionLists);
				actionLists.Add(Actions);
				return actionLists;
			}
		}

		private LoadingPanelActionList Actions
		{
			get
			{
				// Created lazily once per designer and then reused, so state such as SearchString
				// survives between openings of the menu.
				if (actions == null)
				{
					actions = new LoadingPanelActionList(this);
				}
				return actions;
			}
		}
	}


}
