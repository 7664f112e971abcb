/*
 * A MethodInfo list over CollectionBase: each member forwards to the base List, and the indexer
 * casts on read, so an object of another type stored through the untyped list makes the getter
 * throw InvalidCastException.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Telerik.WebControls
{
	internal class MethodInfoCollection: CollectionBase 
	{
		public MethodInfoCollection()
		{
		}
		public MethodInfo this[int index]
		{
			get
			{
				return (MethodInfo)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// Returns the index at which the item was added.
		/// </summary>
		public int Add(MethodInfo methodData)
		{
			return List.Add(methodData);
		}
		public int IndexOf(MethodInfo methodData)
		{
			return List.IndexOf(methodData);
		}
		public void Insert(int index, MethodInfo methodData)
		{
			List.Insert(index, methodData);
		}
		public void Remove(MethodInfo methodData)
		{
			List.Remove(methodData);
		}
		public bool Contains(MethodInfo methodData)
		{
			return List.Contains(methodData);
		}
	}
}
