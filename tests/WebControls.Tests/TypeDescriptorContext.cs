using System;
using System.ComponentModel;

namespace WebControls.Tests
{
	/// <summary>
	/// The context a property grid hands to a converter or editor: the edited instance alone.
	/// </summary>
	class TypeDescriptorContext : ITypeDescriptorContext
	{
		readonly object instance;

		public TypeDescriptorContext(object instance)
		{
			this.instance = instance;
		}

		public object Instance { get { return instance; } }
		public IContainer Container { get { return null; } }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
		public object GetService(Type serviceType) { return null; }
	}
}
