using System.ComponentModel;

namespace Telerik.WebControls
{
	/// <summary>
	/// A control updated by an AJAX request, with the loading panel shown while it is updated.
	/// </summary>
	public class AjaxUpdatedControl
	{
		private string controlID = "";
		private string loadingPanelID = "";
		private ISite site;

		/// <summary>
		/// Assigned by AjaxUpdatedControlsCollection.Add and SetManager.
		/// </summary>
		internal RadAjaxManager parentManager;

		/// <summary>
		/// The UniqueID of the updated control.
		/// </summary>
		[DefaultValue("")]
		public string ControlID
		{
			get
			{
				return controlID;
			}
			set
			{
				controlID = value;
			}
		}

		/// <summary>
		/// The ID of the AjaxLoadingPanel shown while the control is updated; empty means the
		/// manager's DefaultLoadingPanelID.
		/// </summary>
		[DefaultValue(""), TypeConverter(typeof(LoadingPanelIDConverter))]
		public string LoadingPanelID
		{
			get
			{
				return loadingPanelID;
			}
			set
			{
				loadingPanelID = value;
			}
		}

		/// <summary>
		/// The manager's designer site, set by the Configure dialog so that LoadingPanelIDConverter
		/// reaches the loading panels of the page. It is not written to the page's markup.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISite Site
		{
			get
			{
				return site;
			}
			set
			{
				site = value;
			}
		}

		internal string SerializeToJavascript( RadAjaxManager manager )
		{
			string panelID = LoadingPanelID;
			if ( panelID == string.Empty )
			{
				panelID = manager.DefaultLoadingPanelID;
			}
			return string.Format("{{ControlID:'{0}',LoadingPanelID:'{1}'}}", ControlID, panelID);
		}
	}
}
