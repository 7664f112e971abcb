/*
 * Supplies a drop-down of loading panel IDs for LoadingPanelID properties. The selected object may
 * be an AjaxUpdatedControl, one of two smart-tag action lists or a plain Control, and each is
 * reduced to its site. The IDs of every AjaxLoadingPanel in that site's container are returned,
 * sorted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Telerik.RadAjaxPanelDesign;
using Telerik.WebControls.Design;

namespace Telerik.WebControls
{
	/// <summary>
	/// Used by the RadAjaxPanel
	/// </summary>
	internal class LoadingPanelIDConverter : StringConverter
	{
		public LoadingPanelIDConverter()
		{
		}

		/// <summary>
		/// Builds the standart values.
		/// </summary>
		/// <param name="context">Design-Time Type Context.</param>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
			if(context == null) 
			{
				return null;
			}

			ISite site = null;

			if (context.Instance is AjaxUpdatedControl)
			{
				site = (context.Instance as AjaxUpdatedControl).Site;
			}
			else if (context.Instance is Telerik.RadAjaxPanelDesign.ActionList) //smart tag
			{
				// For smart-tag action lists, the site is taken from the list's Component cast to
				// Control.
				site = (((Telerik.RadAjaxPanelDesign.ActionList)context.Instance).Component as Control).Site;
			}			
			else if (context.Instance is Telerik.WebControls.Design.Ajax.ActionList) //smart tag
			{
				site = (((Telerik.WebControls.Design.Ajax.ActionList)context.Instance).Component as Control).Site;
			}
			else if (context.Instance is Control)
			{
				site = (context.Instance as Control).Site;			
			}

			// Several selected objects, or a control that is not sited, give no list.
			if (site == null)
			{
				return null;
			}
			
			ArrayList list = new ArrayList();
			
			foreach (IComponent component in site.Container.Components)
			{
				if (component is AjaxLoadingPanel)
				{
					list.Add(string.Copy((component as AjaxLoadingPanel).ID));
				}
			}

			// Comparer.Default orders the IDs by culture-sensitive string comparison.
			list.Sort(Comparer.Default);

			object[] values = list.ToArray();
			return new StandardValuesCollection(values);            
        }

        /// <summary>
        /// Because this returns false while GetStandardValuesSupported returns true, the list is
        /// only a suggestion: the grid shows the IDs but also accepts any typed text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }


        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
	}
}
