/*
 * Gives RadAjaxTimer its design-time behaviour. TimerActionList puts AutoStart, Interval and
 * InitialDelayTime on the smart tag. Each setter shows a wait cursor and passes the value through
 * InvokeTransactedChange to a callback that writes it via a TypeDescriptor property descriptor.
 * RadAjaxTimerDesigner adds one cached TimerActionList to the base lists and renders the timer as
 * a fixed-width box with a reminder that it must be ajaxified.
 */
using System.Web.UI.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web.UI;
using System.Text;

namespace Telerik.WebControls.Design
{
	internal class TimerActionList: RadAjaxUtils.RadControlDesignerActionList
	{
		public TimerActionList(ControlDesigner designer) : base(designer)
		{
		}

		/// <summary>
		/// The strings must match the property names below exactly. The labels state that Interval
		/// and InitialDelayTime are in milliseconds.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection collection = new DesignerActionItemCollection();

			collection.Add(new DesignerActionHeaderItem("General Features:", "General"));
			collection.Add(new DesignerActionPropertyItem("AutoStart", "Enable AutoStart", "General", ""));
			collection.Add(new DesignerActionPropertyItem("Interval", "Timer interval (in milliseconds)", "General", ""));
			collection.Add(new DesignerActionPropertyItem("InitialDelayTime", "Initial delay time (in milliseconds)", "General", ""));

			CopyActionItemsTo(base.GetSortedActionItems(), collection);
			return collection;
		}

		public bool AutoStart
		{
			get
			{
				return ((RadAjaxTimer)Component).AutoStart;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new System.Web.UI.Design.TransactedChangeCallback(EnableAutoStartCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		protected bool EnableAutoStartCallback(object context)
		{
			// A bool context sets AutoStart to that value; anything else flips it, so a true
			// AutoStart with a null context becomes false.
			bool enable = !((RadAjaxTimer)Component).AutoStart;
			if(context is bool)
			{
				enable = (bool)context;
			}
			TypeDescriptor.GetProperties(typeof(RadAjaxTimer))["AutoStart"].SetValue(Component, enable);
			return true;
		}

		public int Interval
		{
			get
			{
				return ((RadAjaxTimer)Component).Interval;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(ChangeIntervalCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		protected bool ChangeIntervalCallback(object context)
		{
			// The cast unboxes the context, so it must be a boxed int, as the Interval setter
			// passes; a null context would throw.
			TypeDescriptor.GetProperties(typeof(RadAjaxTimer))["Interval"].SetValue(Component, (int)context);
			return true;
		}

		public int InitialDelayTime
		{
			get
			{
				return ((RadAjaxTimer)Component).InitialDelayTime;
			}
			set
			{
				Cursor current = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ControlDesigner.InvokeTransactedChange(Component, new TransactedChangeCallback(ChangeInitialDelayTimeCallback), value, "");
				}
				finally
				{
					Cursor.Current = current;
				}
			}
		}

		protected bool ChangeInitialDelayTimeCallback(object context)
		{
			// Same unboxing rule as ChangeIntervalCallback, with the value coming from the
			// InitialDelayTime setter.
			TypeDescriptor.GetProperties(typeof(RadAjaxTimer))["InitialDelayTime"].SetValue(Component, (int)context);
			return true;
		}
	}
	
	/// <summary>
	/// RadAjaxTimer designer
	/// </summary>	
	internal class RadAjaxTimerDesigner: ControlDesigner
	{
		/// <summary>
		/// Created on first use by Actions and reused for the life of this designer.
		/// </summary>
		private TimerActionList actions;
		/// <summary>
		/// Adds design time actions
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(base.ActionLists);
				actionLists.Add(Actions);
				return actionLists;
			}
		}

		private TimerActionList Actions
		{
			get
			{
				if(actions==null)
				{
					actions = new TimerActionList(this);
				}
				return actions;
			}
		}
		public RadAjaxTimerDesigner()
		{
		}
		
		/// <summary>
		/// Gets design time HTML representation of control
		/// </summary>
		/// <returns></returns>
		public override string GetDesignTimeHtml()
		{
           RadAjaxTimer control = (RadAjaxTimer)Component;
           StringBuilder sb = new StringBuilder();

		   // The control's own style attribute comes after the fixed width, border, padding and
		   // font-size rules, so in CSS order its declarations override them.
		   sb.AppendFormat("<div id=\"{0}\" style=\"width: 200px;border:1px solid black;padding: 5px;font-size:10pt;{1}\">RadAjax Timer", control.ClientID, control.Attributes["style"]);

		   sb.Append("<br/><em>RadAjaxTimer needs to be ajaxified by RadAjaxPanel or RadAjaxManager!</em>");
		   sb.Append("</div>");
		   return sb.ToString();
        }   
	}
}
