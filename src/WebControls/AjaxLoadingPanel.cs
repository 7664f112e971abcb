/*
 * Stores the loading panel's settings in ViewState. Each getter returns the value named in its
 * DefaultValue attribute when the key has never been set, so a property grid shows an unset
 * property as being at its default.
 */
using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.RadAjaxPanelDesign;

namespace Telerik.WebControls
{
	/// <summary>
	/// The content shown over the updated controls while an AJAX request runs.
	/// </summary>
	[Designer(typeof(AjaxLoadingPanelDesignerNET2))]
	public class AjaxLoadingPanel : Panel
	{
		[DefaultValue(false)]
		public bool IsSticky
		{
			get
			{
				object obj = ViewState["IsSticky"];
				return (obj == null) ? false : (bool)obj;
			}
			set
			{
				ViewState["IsSticky"] = value;
			}
		}

		[DefaultValue(0)]
		public int InitialDelayTime
		{
			get
			{
				object obj = ViewState["InitialDelayTime"];
				return (obj == null) ? 0 : (int)obj;
			}
			set
			{
				ViewState["InitialDelayTime"] = value;
			}
		}

		[DefaultValue(0)]
		public int MinDisplayTime
		{
			get
			{
				object obj = ViewState["MinDisplayTime"];
				return (obj == null) ? 0 : (int)obj;
			}
			set
			{
				ViewState["MinDisplayTime"] = value;
			}
		}

		/// <summary>
		/// The setter stores any int without checking its range, so negative values or values above
		/// 100 are kept as given.
		/// </summary>
		[DefaultValue(0)]
		public int Transparency
		{
			get
			{
				object obj = ViewState["Transparency"];
				return (obj == null) ? 0 : (int)obj;
			}
			set
			{
				ViewState["Transparency"] = value;
			}
		}
	}
}
