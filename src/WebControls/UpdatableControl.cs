/*
 * Holds a target control ID in a private StateBag and carries it through the IStateManager cycle.
 * TrackViewState starts change tracking, SaveViewState wraps the bag's saved state in a
 * one-element array, and LoadViewState unwraps it. The explicit interface members forward to the
 * public ones, and SetOwner stores an AjaxUpdateGroup reference.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using asp=System.Web.UI;
using System.Web;

namespace Telerik.WebControls
{
	public class UpdatableControl : asp.IStateManager 
	{
		internal AjaxUpdateGroup owner;

		private asp.StateBag statebag;
		private bool marked;

		public UpdatableControl() 
		{
			statebag = new asp.StateBag();
		}

		/// <summary>
		/// ID of the control to be updated.
		/// </summary>
		[TypeConverter(typeof(UpdatableControlTargetIDConverter))]
		public string TargetID
		{
			get
			{
				object obj = ViewState["_ti"];
				// An unset TargetID reads as an empty string rather than null.
				return(obj==null) ? "" : (string)obj;
                
			}
			set
			{
				ViewState["_ti"] = value;

			}
		}
		#region IStateManager implementation
		protected System.Web.UI.StateBag ViewState
		{
			get {return statebag;}
		}
		public void LoadViewState(object state) 
		{
			if (state != null) 
			{
				// Expects the one-element array shape that SaveViewState produces. A null state is
				// ignored.
				object[] savedState = (object[])state;

				if (savedState[0] != null) 
				{
					((asp.IStateManager)ViewState).LoadViewState(savedState[0]);                
				}
			}            
		}

		public object SaveViewState()
		{
			object baseState = ((asp.IStateManager)ViewState).SaveViewState();            
			// Returns null when the bag has nothing to save, so no empty wrapper array is
			// persisted.
			if (baseState == null)
			{
				return null;
			}
			object [] state = new object[1];
			state[0] =  baseState;            
			return state;
		}

		public void TrackViewState()
		{
			// This flag only reports tracking. The bag tracks its own changes.
			marked = true;
			((asp.IStateManager)ViewState).TrackViewState();
		}
		protected bool IsTrackingViewState
		{
			get {return marked;}
		}
		
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{
				return IsTrackingViewState;
			}
		}

		void System.Web.UI.IStateManager.LoadViewState(object state)
		{
			LoadViewState(state);
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			TrackViewState();
		}
		#endregion

		internal void SetOwner(AjaxUpdateGroup owner)
		{
			this.owner = owner;
		}
	}
}
