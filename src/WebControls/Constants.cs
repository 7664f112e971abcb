/*
 * Holds shared string constants: a default folder path, the error text shown when that folder is
 * missing, and two fixed name strings.
 */
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.SessionState; 
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Security.Permissions;
using System.Security.Principal;
using System.Resources;
using Telerik.WebControls.RadAjaxUtils;

namespace Telerik.WebControls
{
	internal sealed class Constants
	{
		/// <summary>
		/// The leading "~" is an ASP.NET application-relative path, resolved against the web
		/// application's root.
		/// </summary>
		internal const string DefaultRadControlsDir = "~/RadControls/";

		internal const string MessageRadControlsNotPresent = "You have not copied the RadControls folder to the root folder of your web-application or you have applied an update incorrectly.";

		internal const string ControlNamespace = "RadAjaxNamespace";

		internal const string CommonAjaxNamespaceSettingsKeyName = "CommonRadAjaxNamespaceSettings";
		

	}
}
