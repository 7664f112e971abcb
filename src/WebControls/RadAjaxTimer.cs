using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.WebControls.Design;

namespace Telerik.WebControls
{
	/// <summary>
	/// Starts AJAX requests at a set interval.
	/// </summary>
	[Designer(typeof(RadAjaxTimerDesigner))]
	public class RadAjaxTimer : WebControl
	{
		[DefaultValue(false)]
		public bool AutoStart
		{
			get
			{
				object obj = ViewState["AutoStart"];
				return (obj == null) ? false : (bool)obj;
			}
			set
			{
				ViewState["AutoStart"] = value;
			}
		}

		/// <summary>
		/// The interval in milliseconds.
		/// </summary>
		[DefaultValue(0)]
		public int Interval
		{
			get
			{
				object obj = ViewState["Interval"];
				return (obj == null) ? 0 : (int)obj;
			}
			set
			{
				ViewState["Interval"] = value;
			}
		}

		/// <summary>
		/// The delay in milliseconds before the first tick.
		/// </summary>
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
	}
}
