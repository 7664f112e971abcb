using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Telerik.WebControls.RadAjaxUtils;
using System.Web.UI.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace Telerik.WebControls.Design.Ajax
{
	/// <summary>
	/// Designer for the RadAjaxManager control.
	/// </summary>
	internal class RadAjaxManagerDesigner : System.Web.UI.Design.ControlDesigner
	{
		private RadAjaxManager radAjaxManager;
		private ActionList actions;
		public RadAjaxManagerFormDesigner designer = new RadAjaxManagerFormDesigner();
		/// <summary>
		/// Creates new instance of RadAjaxManagerDesigner
		/// </summary>
		public RadAjaxManagerDesigner()
		{
		}

		/// <summary>
		/// Specifies the smart tag actions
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

		private ActionList Actions
		{
			get
			{
				if(actions==null)
				{
					actions = new ActionList(this);
				}
				return actions;
			}
		}

		/// <summary>
		/// Disable the Resize ability of the designer.
		/// </summary>
		public override bool AllowResize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Initializes the RadAjaxManagerDesigner instance and passes it a RadAjaxManager object
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(IComponent component) 
		{
			base.Initialize(component);
			radAjaxManager = (RadAjaxManager)component;
			designer = new RadAjaxManagerFormDesigner();
		}

		private DesignerVerbCollection designerVerbs;
		/// <summary>
		/// Specifies the smart tag verbs
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (null == designerVerbs)
				{
					designerVerbs = new DesignerVerbCollection();
					designerVerbs.Add(new DesignerVerb("Configure Ajax Manager", new EventHandler(OnControlsToUpdate)));
				}
				return designerVerbs;
			}
		}

		/// <summary>
		/// Cleans up resources created by the designer. 
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Causes the ControlDesigner to clean the attribute collection and save only changed attributes. 
		/// </summary>
		public void RaiseComponentChanged()
		{
			this.RaiseComponentChanged(null, null, null); 
		}

		/// <summary>
		/// Returns the control's HTML mark up for the designer.
		/// </summary>
		/// <returns>The HTML Mark Up of the control that reside in the design HTML file.</returns>
		public override string GetDesignTimeHtml()
		{
			try
			{
				return string.Format("<p style='{0}'>RadAjax Manager v{1}</p>", radAjaxManager.Attributes["style"], System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Returns the empty markup of the control
		/// </summary>
		/// <returns></returns>
		protected override string GetEmptyDesignTimeHtml()
		{
			return CreatePlaceHolderDesignTimeHtml(string.Format("RadAjax Manager</b> v{0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()));
		}

		/// <summary>
		/// If there is an error while rendering the control, this method can be called to create an HTML mark up out of the error message.
		/// </summary>
		/// <param name="e">The exception that triggered the design error.</param>
		/// <returns>The error html mark up.</returns>
		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			return CreatePlaceHolderDesignTimeHtml("There was an error rendering the control.<br>Check to make sure all properties are valid.");			
		}

		internal void OnControlsToUpdate(object sender, EventArgs e)
		{
			ShowDesignForm(radAjaxManager);
		}

		internal static void ShowDesignForm(RadAjaxManager manager)
		{
			IServiceProvider provider = manager.Site;
			IComponentChangeService changeService = null;
			DesignerTransaction transaction = null;
			if(provider != null) 
			{
				IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
				transaction = host.CreateTransaction("ControlsToUpdateDesigner");
				try
				{
					changeService = (IComponentChangeService)provider.GetService(typeof(IComponentChangeService));
					if(changeService != null) 
					{
						try
						{
							changeService.OnComponentChanging(manager, null);
						}
						catch(CheckoutException ex)
						{	
							if(ex != CheckoutException.Canceled) 
							{
								throw ex;
							}
							return;
						}
					}
				
					RadAjaxManagerFormDesigner designer = new RadAjaxManagerFormDesigner();
					designer.EditProperties(manager);
					
					if(changeService != null) 
					{
						changeService.OnComponentChanged(manager, null, null, null);
						transaction.Commit();
					}
				}
				finally
				{
					if(transaction != null) 
						((IDisposable)transaction).Dispose();
				}
			}
		}
	}

	public class AjaxSettingsTypeEditor : UITypeEditor
	{
		public AjaxSettingsTypeEditor()
		{
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if(provider != null && provider.GetService(typeof(IWindowsFormsEditorService)) != null) 
			{
				IComponent component = null;
				
				if(context.Instance is IComponent) 
				{
					component = (IComponent)context.Instance;
				}
				else if(context.Instance is object[]) 
				{
					object[] instances = (object[])context.Instance;
					if(instances[0] is IComponent) 
					{
						component = (IComponent)instances[0];
					}
				}

				RadAjaxManager manager = component as RadAjaxManager;
				if(manager != null) 
				{
					RadAjaxManagerDesigner.ShowDesignForm(manager);
					return manager.AjaxSettings;
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
