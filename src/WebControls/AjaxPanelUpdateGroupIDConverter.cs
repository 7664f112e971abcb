/*
 * Gives the designer's property grid a list of suggested group IDs: the UniqueID of each
 * AjaxUpdateGroup among the components in the edited component's site container, sorted and
 * offered without ruling out other typed values.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
	class AjaxPanelUpdateGroupIDConverter : StringConverter
	{
		public AjaxPanelUpdateGroupIDConverter()
		{
		}
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ISite site = null;
			// Both branches read Site from the edited instance; any other kind of instance throws,
			// so no list is built without a container to search.
			if(context.Instance is RadAjaxPanel)
			{
				site = (context.Instance as RadAjaxPanel).Site;
			}
			else if(context.Instance is IComponent)
			{
				site = (context.Instance as IComponent).Site;
			}
			else
			{
				throw new ArgumentException("IComponent or AjaxPanel expected!");
			}
	
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			foreach(System.ComponentModel.IComponent comp in site.Container.Components)
			{
				if(comp is AjaxUpdateGroup)
				{
					System.Web.UI.Control ctl = (System.Web.UI.Control)comp;
					string id = ctl.UniqueID;
					if(id != null)
					{
						list.Add(String.Copy(id));
					}
				}
			}
		
			list.Sort(System.Collections.Comparer.Default);
			object[] objs = list.ToArray();
			return new System.ComponentModel.TypeConverter.StandardValuesCollection(objs);		
		}

		/// <summary>
		/// False lets the user type an ID that is not in the list.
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
