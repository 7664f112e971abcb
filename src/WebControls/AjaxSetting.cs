using System.ComponentModel;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Ties the control that starts an AJAX request to the controls that the request updates.
	/// </summary>
	public class AjaxSetting
	{
		private string ajaxControlID = "";
		private AjaxUpdatedControlsCollection updatedControls = new AjaxUpdatedControlsCollection();

		/// <summary>
		/// Assigned by AjaxSettingsCollection.Add and handed on to the updated controls by
		/// SetManager.
		/// </summary>
		internal RadAjaxManager parentManager;

		/// <summary>
		/// The UniqueID of the control that starts the AJAX request.
		/// </summary>
		[DefaultValue("")]
		public string AjaxControlID
		{
			get
			{
				return ajaxControlID;
			}
			set
			{
				ajaxControlID = value;
			}
		}

		/// <summary>
		/// The controls updated by the AJAX request.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public AjaxUpdatedControlsCollection UpdatedControls
		{
			get
			{
				return updatedControls;
			}
		}

		internal void SetManager()
		{
			updatedControls.parentManager = this.parentManager;
			updatedControls.SetManager();
		}

		internal string SerializeToJavascript( RadAjaxManager manager )
		{
			return string.Format("{{AjaxControlID:'{0}',UpdatedControls:{1}}}", AjaxControlID, UpdatedControls.SerializeToJavascript( manager ));
		}
	}
}
