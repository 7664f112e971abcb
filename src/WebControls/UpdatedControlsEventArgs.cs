/*
 * Carries event data for one Ajax request: the collection of controls to update, the ID of the
 * control that started the request, and a SuppressError flag. The collection reference is kept as
 * passed, so handlers that add or remove entries change the very collection the caller supplied.
 * Only SuppressError can be set after construction.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents the event data for the ResolveUpdatedControls event for the RadAjaxManager control.
	/// </summary>
	[Description("Provides data for the ResolveUpdatedControls event of the RadAjaxManager control.")]
	public class UpdatedControlsEventArgs : EventArgs
	{
		AjaxUpdatedControlsCollection _updatedControls;
		bool _suppressError;
		string _postbackControlID;

		/// <summary>
		/// Initializes a new instance of the UpdatedControlsEventArgs class with the provided parameters.
		/// </summary>
		/// <param name="updatedControls">An AjaxUpdatedControlsCollection specifying the the controls that should be updated after a partial postback</param>
		/// <param name="postbackControlID">The ID of the control that caused the action</param>
		public UpdatedControlsEventArgs(AjaxUpdatedControlsCollection updatedControls, string postbackControlID)
		{
			_updatedControls = updatedControls;
			// Every instance starts with SuppressError false; only a handler that sets it changes
			// this.
			_suppressError = false;
			_postbackControlID = postbackControlID;
		}

		/// <summary>
		/// Gets the collection of controls that would be updated on the current Ajax request.
		/// </summary>
		[Description("Gets the collection of controls that would be updated on the current Ajax request.")]
		public AjaxUpdatedControlsCollection UpdatedControls
		{
			get
			{ 
				// Returns the stored reference without copying; it is null if null was passed to
				// the constructor.
				return _updatedControls; 
			}
		}

		/// <summary>
		/// Gets the ID of the control that initiated the Ajax request.
		/// </summary>
		[Description("Gets the ID of the control that initiated the Ajax request.")]
		public string PostBackControlID
		{
			get
			{
				// Returned exactly as passed in, so it may be null or empty.
				return _postbackControlID;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether an exception should be thrown 
		/// if the collection of controls that should be updated is empty after
		/// handling the ResolveUpdatedControls event.
		/// </summary>
		[Description("Gets or sets a value indicating whether an exception should be thrown if the collection of controls that should be updated is empty after handling the ResolveUpdatedControls event.")]
		public bool SuppressError
		{
			get
			{
				return _suppressError;
			}
			set
			{ 
				_suppressError = value;
			}
		}
	}

}
