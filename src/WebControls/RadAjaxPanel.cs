/*
 * A Panel whose AJAX switches and LoadingPanelID are stored in ViewState. Each getter falls back
 * to the value in its DefaultValue attribute when the key has never been set. EnableAJAX is the
 * only one of these that defaults to true. The TypeConverter on LoadingPanelID lets a property
 * grid offer the loading panels in the panel's container.
 */
using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.RadAjaxPanelDesign;

namespace Telerik.WebControls
{
	/// <summary>
	/// A panel whose content is updated through AJAX requests.
	/// </summary>
	[Designer(typeof(PanelDesignerNET2))]
	public class RadAjaxPanel : Panel
	{
		[DefaultValue(true)]
		public bool EnableAJAX
		{
			get
			{
				object obj = ViewState["EnableAJAX"];
				// An unset key reads as true, so a new panel has AJAX on until EnableAJAX is set
				// to false.
				return (obj == null) ? true : (bool)obj;
			}
			set
			{
				ViewState["EnableAJAX"] = value;
			}
		}

		[DefaultValue(false)]
		public bool EnableOutsideScripts
		{
			get
			{
				object obj = ViewState["EnableOutsideScripts"];
				return (obj == null) ? false : (bool)obj;
			}
			set
			{
				ViewState["EnableOutsideScripts"] = value;
			}
		}

		[DefaultValue(false)]
		public bool EnablePageHeadUpdate
		{
			get
			{
				object obj = ViewState["EnablePageHeadUpdate"];
				return (obj == null) ? false : (bool)obj;
			}
			set
			{
				ViewState["EnablePageHeadUpdate"] = value;
			}
		}

		/// <summary>
		/// The ID of the AjaxLoadingPanel shown while the panel is updated.
		/// </summary>
		[DefaultValue(""), TypeConverter(typeof(LoadingPanelIDConverter))]
		public string LoadingPanelID
		{
			get
			{
				object obj = ViewState["LoadingPanelID"];
				// An unset key reads as an empty string rather than null.
				return (obj == null) ? "" : (string)obj;
			}
			set
			{
				ViewState["LoadingPanelID"] = value;
			}
		}
	}
}
