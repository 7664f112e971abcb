/*
 * Stand-in for the context that the designer's property browser hands to a type converter or a
 * UITypeEditor: the edited instance alone, with no container, property or services.
 */
using System;
using System.ComponentModel;

namespace Stubs
{
	public class TypeDescriptorContext : ITypeDescriptorContext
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
