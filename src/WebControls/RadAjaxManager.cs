using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls.Design.Ajax;

namespace Telerik.WebControls
{
	/// <summary>
	/// Ajaxifies the controls of a page: each AjaxSetting names a control that starts an AJAX
	/// request and the controls that this request updates.
	/// </summary>
	[
	Designer(typeof(RadAjaxManagerDesigner)),
	ParseChildren(true),
	PersistChildren(false)
	]
	public class RadAjaxManager : WebControl
	{
		private AjaxSettingsCollection ajaxSettings;

		public RadAjaxManager()
		{
			ajaxSettings = new AjaxSettingsCollection();
			ajaxSettings.parentManager = this;
		}

		/// <summary>
		/// The settings of this manager. A property grid edits them in the Configure Ajax Manager
		/// dialog, and they are persisted as inner content of the manager's tag.
		/// </summary>
		[
		Editor(typeof(AjaxSettingsTypeEditor), typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public AjaxSettingsCollection AjaxSettings
		{
			get
			{
				return ajaxSettings;
			}
		}

		/// <summary>
		/// The ID of the AjaxLoadingPanel shown for updated controls that name none.
		/// </summary>
		[DefaultValue(""), TypeConverter(typeof(LoadingPanelIDConverter))]
		public string DefaultLoadingPanelID
		{
			get
			{
				object obj = ViewState["DefaultLoadingPanelID"];
				return (obj == null) ? "" : (string)obj;
			}
			set
			{
				ViewState["DefaultLoadingPanelID"] = value;
			}
		}

		[DefaultValue(true)]
		public bool EnableAJAX
		{
			get
			{
				object obj = ViewState["EnableAJAX"];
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
	}
}
