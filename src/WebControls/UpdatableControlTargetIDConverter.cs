/*
 * Supplies, at design time, a sorted list of control IDs as suggested values for a string property
 * of an UpdatableControl. IDs come from every Control in the owning RadMultipleUpdateAjaxControl's
 * site container, minus excluded ones, and users may still type other values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Telerik.WebControls
{
	internal class UpdatableControlTargetIDConverter: StringConverter
	{
		public UpdatableControlTargetIDConverter() : base()
		{
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ISite site = null;
			// Without an owning RadMultipleUpdateAjaxControl there is no container to search, so
			// no suggestions are offered.
			if ((context.Instance as UpdatableControl).owner.owner == null)
				return null;
			RadMultipleUpdateAjaxControl radAjaxControl= (context.Instance as UpdatableControl).owner.owner;
			if (context.Instance is UpdatableControl)
				site =(context.Instance as UpdatableControl).owner.owner.Site;
			else if (context.Instance is IComponent)
				site =(context.Instance as IComponent).Site;
			else{
				throw new ArgumentException("IComponent or UpdatableControl expected!");
			}
			ArrayList arrayList= new ArrayList();
			foreach (IComponent comp in site.Container.Components)
			{
				if (comp is Control)
				{
					Control ctl = (Control) comp;
					string id = ctl.UniqueID;
					// Skips null IDs, the owning ajax control itself, its direct children and
					// AjaxUpdateGroup instances.
					if (id != null && id != radAjaxControl.UniqueID && !(ctl.Parent == radAjaxControl) && !(ctl is AjaxUpdateGroup))
					{
						if (ctl.NamingContainer is UserControl)
						{
							// Both prefixes are six characters, so "ctl00$Button1" becomes
							// "Button1".
							if (id.StartsWith("ctl00$") || id.StartsWith("_ctl0:"))
								id = id.Remove(0,6);
						}
						arrayList.Add(string.Copy(id));
					}
				}
			}
			arrayList.Sort(Comparer.Default);
			object[] arrayControlIDs= arrayList.ToArray();
			return new TypeConverter.StandardValuesCollection(arrayControlIDs);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning false lets the user enter an ID that is not in the list.
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
