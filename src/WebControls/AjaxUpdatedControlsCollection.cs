/*
 * Keeps an ordered list of AjaxUpdatedControl entries that all share one RadAjaxManager reference,
 * and renders the list as a JavaScript array literal. Add keeps each item at most once: an entry
 * already found by IndexOf is moved to the end, and the item gets the collection's current
 * manager. SetManager pushes the manager to every member, so it must run again whenever
 * parentManager is assigned after items were added. SerializeToJavascript wraps each member's own
 * serialization in brackets and separates them with commas.
 */
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// A collection of AjaxUpdatedControl objects.
	/// </summary>
	[
	ParseChildren(true),
	TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) ),
	PersistChildren(false)
	]
	public class AjaxUpdatedControlsCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Assigned from outside this class; while it is null, Add stamps null onto new items and
		/// SetManager does nothing.
		/// </summary>
		internal RadAjaxManager parentManager;

		/// <summary>
		/// A strongly-typed element that can be accessed by index.
		/// </summary>
		public AjaxUpdatedControl this[int index] 
		{
			get 
			{
				// The `as` cast yields null instead of throwing when the slot holds an object of
				// another type.
				return List[index] as AjaxUpdatedControl;
			}
			set
			{
				// Stores the value as given, skipping the duplicate removal and manager stamping
				// that Add performs.
				List[index] = value;
			}
		}

		/// <summary>
		/// Only Add copies the manager, and only at the moment of adding, so items added before
		/// parentManager was set need this call.
		/// </summary>
		internal void SetManager()
		{
			if ( this.parentManager != null )
			{
				foreach( AjaxUpdatedControl updatedControl in this)
				{
					updatedControl.parentManager = this.parentManager;
				}
			}
		}

		internal string SerializeToJavascript( RadAjaxManager manager )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("[");

			// Counts down so that a comma follows every item except the last: three items give
			// "[a,b,c]", and an empty collection gives "[]".
			int count = this.Count;

			foreach(  AjaxUpdatedControl updatedControl in this)
			{
				sb.Append( updatedControl.SerializeToJavascript( manager ));

				if ( count > 1 )
				{
					sb.Append(",");
				}

				count--;
			}
			sb.Append("]");

			return sb.ToString();
		}

		/// <summary>
		/// Adds a <see cref="AjaxUpdatedControl"/> with the specified value to the <see cref="AjaxUpdatedControlsCollection"/>. 
		/// </summary>
		/// <param name="newItem"><see cref="AjaxUpdatedControl"/> to add into the collection.</param>
		/// <returns>The zero-based index of the value.</returns>
		public int Add(AjaxUpdatedControl newItem)
		{
			// Re-adding an item moves it rather than duplicating it: with [A,B], Add(A) removes A,
			// appends it to give [B,A], and returns 1.
			int index = this.IndexOf( newItem );
			if ( index != -1 )
			{
				this.RemoveAt(index);
			}
			// The item takes this collection's manager, replacing any manager it had before.
			newItem.parentManager = parentManager;
			return List.Add(newItem);
		}

		
		/// <summary>
		/// Removes the <see cref="AjaxUpdatedControl"/> item from the <see cref="AjaxUpdatedControlsCollection"/> 
		/// </summary>
		/// <param name="updatedControl">The <see cref="AjaxUpdatedControl"/> to remove from the <see cref="AjaxUpdatedControlsCollection"/>.</param>
		public void Remove(AjaxUpdatedControl updatedControl) 
		{
			List.Remove(updatedControl);
		}
		
		/// <summary>
		/// Determines whether an <see cref="AjaxUpdatedControl"/> is in the <see cref="AjaxUpdatedControlsCollection"/>.
		/// </summary>
		/// <param name="updatedControl">The <see cref="AjaxUpdatedControl"/> to check.</param>
		/// <returns>True if the <see cref="AjaxUpdatedControl"/> to check, otherwise false.</returns>
		public bool Contains(AjaxUpdatedControl updatedControl)
		{
			return List.Contains(updatedControl);
		}
		
		/// <summary>
		/// Gets the index in the collection of a specified <see cref="AjaxUpdatedControl"/>.
		/// </summary>
		/// <param name="updatedControl">The <see cref="AjaxUpdatedControl"/> fo which to get the index in the collection.</param>
		/// <returns>The index in the collection of the specified <see cref="AjaxUpdatedControl"/>.</returns>
		public int IndexOf(AjaxUpdatedControl updatedControl)
		{
			return List.IndexOf(updatedControl);
		}
		
		/// <summary>
		/// Inserts an <see cref="AjaxUpdatedControl"/> at the specified position in the <see cref="AjaxUpdatedControlsCollection"/>.
		/// </summary>
		/// <param name="index">The zero-based index where the <see cref="AjaxUpdatedControl"/> should be inserted.</param>.
		/// <param name="updatedControl">The <see cref="AjaxUpdatedControl"/> to insert.</param>
		public void Insert(int index, AjaxUpdatedControl updatedControl)
		{
			// Bypasses Add, so the inserted item is neither de-duplicated nor given the manager.
			List.Insert(index, updatedControl);
		}

		/// <summary>
		/// Adds the elements of an <see cref="T:AjaxUpdatedControlsCollection"/> to the end of the <see cref="AjaxUpdatedControlsCollection"/>. 
		/// </summary>
		/// <param name="controls"><see cref="AjaxUpdatedControlsCollection"/> to add.</param>
		public void AddRange(AjaxUpdatedControlsCollection controls)
		{
			foreach ( AjaxUpdatedControl updatedControl in controls)
			{
				// Each item goes through Add, so items already present move to the end and all
				// take this collection's manager.
				this.Add(updatedControl);
			}
		}
	}
}
