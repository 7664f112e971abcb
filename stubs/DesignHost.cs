/*
 * Stand-in for the designer's host. Visual Studio's Web Forms designer, which sites the controls of
 * a page and serves them design-time services, can't be had here. This Container sites the
 * components added to it, and its sites serve it as IDesignerHost, IComponentChangeService and
 * IWindowsFormsEditorService: enough for a property grid's editor to open the Configure Ajax
 * Manager dialog in a designer transaction. It records the transactions committed and cancelled.
 * Members that the project never calls do nothing or throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Stubs
{
	public class DesignHost : Container, IDesignerHost, IComponentChangeService, IWindowsFormsEditorService
	{
		/// <summary>
		/// The descriptions of the transactions committed, in order.
		/// </summary>
		public readonly List<string> CommittedTransactions = new List<string>();

		/// <summary>
		/// The descriptions of the transactions cancelled, in order.
		/// </summary>
		public readonly List<string> CancelledTransactions = new List<string>();

		/// <summary>
		/// The sites of the components ask the container, so they serve this host.
		/// </summary>
		protected override object GetService(Type service)
		{
			if (service == typeof(IDesignerHost) || service == typeof(IComponentChangeService) || service == typeof(IWindowsFormsEditorService))
			{
				return this;
			}
			return base.GetService(service);
		}

		object IServiceProvider.GetService(Type service)
		{
			return GetService(service);
		}

		#region IDesignerHost

		public DesignerTransaction CreateTransaction(string description)
		{
			return new Transaction(this, description);
		}

		public DesignerTransaction CreateTransaction()
		{
			return CreateTransaction(string.Empty);
		}

		class Transaction : DesignerTransaction
		{
			private DesignHost host;

			public Transaction(DesignHost host, string description) : base(description)
			{
				this.host = host;
			}

			protected override void OnCommit()
			{
				host.CommittedTransactions.Add(Description);
			}

			protected override void OnCancel()
			{
				host.CancelledTransactions.Add(Description);
			}
		}

		IContainer IDesignerHost.Container { get { return this; } }
		public bool InTransaction { get { return false; } }
		public bool Loading { get { return false; } }
		public IComponent RootComponent { get { return null; } }
		public string RootComponentClassName { get { return null; } }
		public string TransactionDescription { get { return null; } }

		public event EventHandler Activated { add { } remove { } }
		public event EventHandler Deactivated { add { } remove { } }
		public event EventHandler LoadComplete { add { } remove { } }
		public event DesignerTransactionCloseEventHandler TransactionClosed { add { } remove { } }
		public event DesignerTransactionCloseEventHandler TransactionClosing { add { } remove { } }
		public event EventHandler TransactionOpened { add { } remove { } }
		public event EventHandler TransactionOpening { add { } remove { } }

		public void Activate()
		{
		}

		public IComponent CreateComponent(Type componentClass)
		{
			throw new NotSupportedException();
		}

		public IComponent CreateComponent(Type componentClass, string name)
		{
			throw new NotSupportedException();
		}

		public void DestroyComponent(IComponent component)
		{
			throw new NotSupportedException();
		}

		public IDesigner GetDesigner(IComponent component)
		{
			return null;
		}

		public Type GetType(string typeName)
		{
			throw new NotSupportedException();
		}

		public void AddService(Type serviceType, object serviceInstance)
		{
			throw new NotSupportedException();
		}

		public void AddService(Type serviceType, object serviceInstance, bool promote)
		{
			throw new NotSupportedException();
		}

		public void AddService(Type serviceType, ServiceCreatorCallback callback)
		{
			throw new NotSupportedException();
		}

		public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
		{
			throw new NotSupportedException();
		}

		public void RemoveService(Type serviceType)
		{
			throw new NotSupportedException();
		}

		public void RemoveService(Type serviceType, bool promote)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IComponentChangeService

		public event ComponentChangingEventHandler ComponentChanging;
		public event ComponentChangedEventHandler ComponentChanged;
		public event ComponentEventHandler ComponentAdded { add { } remove { } }
		public event ComponentEventHandler ComponentAdding { add { } remove { } }
		public event ComponentEventHandler ComponentRemoved { add { } remove { } }
		public event ComponentEventHandler ComponentRemoving { add { } remove { } }
		public event ComponentRenameEventHandler ComponentRename { add { } remove { } }

		public void OnComponentChanging(object component, MemberDescriptor member)
		{
			if (ComponentChanging != null)
			{
				ComponentChanging(this, new ComponentChangingEventArgs(component, member));
			}
		}

		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			if (ComponentChanged != null)
			{
				ComponentChanged(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
			}
		}

		#endregion

		#region IWindowsFormsEditorService

		public DialogResult ShowDialog(Form dialog)
		{
			return dialog.ShowDialog();
		}

		public void CloseDropDown()
		{
		}

		public void DropDownControl(Control control)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
