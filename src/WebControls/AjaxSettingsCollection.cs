/*
 * Keeps an ordered list of AjaxSetting entries, each tying one ajaxified control ID to the
 * controls it updates. Add hands the collection's manager to the setting and, through SetManager,
 * to its updated controls. It then merges the setting into an existing one with the same
 * AjaxControlID rather than storing a second entry. AddAjaxSetting builds a one-control setting
 * from live Control objects through that same Add path. SerializeToJavascript emits a JavaScript
 * array of each setting's serialization for the given manager.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections;
using System.Security.Permissions;
using System.Security.Principal;
using System.Collections.Generic;
using System.Resources;
using Telerik.WebControls.RadAjaxUtils;

namespace Telerik.WebControls
{
	/// <summary>
	/// A collection of AjaxSetting objects.
	/// </summary>
	[
	TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) ),
	ParseChildren(true),
	PersistChildren(false)
	]
	public class AjaxSettingsCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Assigned from outside this class and handed to every setting that passes through Add.
		/// </summary>
		internal RadAjaxManager parentManager;
		
		/// <summary>
		/// AjaxSettings default constructor
		/// </summary>
		public AjaxSettingsCollection()
		{
		}

		internal string SerializeToJavascript( RadAjaxManager manager )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("[");

			int count = this.Count;

			foreach(  AjaxSetting ajaxSetting in this)
			{
				sb.Append( ajaxSetting.SerializeToJavascript( manager ));

				// The comparison happens before the decrement: with two settings, the first check
				// is 2 > 1 and adds a comma, the second is 1 > 1 and does not, giving "[a,b]".
				if ( count-- > 1 )
				{
					sb.Append(",");
				}
				
			}
			sb.Append("]");

			return sb.ToString();
		}

		/// <summary>
		/// Overrides the ToString() method and always return string.Empty
		/// </summary>
		/// <returns>string.Empty</returns>
		public override string ToString()
		{
				return string.Empty;
		}

		/// <summary>
		/// Adds the specified AjaxSetting to the collection
		/// </summary>
		public void AddAjaxSetting( Control ajaxifiedControl, Control updatedControl, AjaxLoadingPanel loadingPanel )
		{
			AjaxSetting ajaxSetting = new AjaxSetting();
			// UniqueID is stored, so IDs carry their naming-container prefix; both controls must
			// be non-null because they are dereferenced here.
			ajaxSetting.AjaxControlID = ajaxifiedControl.UniqueID;

			AjaxUpdatedControl ajaxUpdatedControl = new AjaxUpdatedControl();
			ajaxUpdatedControl.ControlID = updatedControl.UniqueID;
			// A missing loading panel is stored as an empty LoadingPanelID, never as null.
			if ( loadingPanel != null )
			{
				ajaxUpdatedControl.LoadingPanelID = loadingPanel.UniqueID;
			}
			else
			{
				ajaxUpdatedControl.LoadingPanelID = string.Empty;
			}

			ajaxSetting.UpdatedControls.Add( ajaxUpdatedControl );

			// Because this goes through Add, a second call for the same ajaxified control extends
			// the existing setting instead of adding another entry.
			this.Add( ajaxSetting );
		}

		/// <summary>
		/// Adds the specified AjaxSetting to the collection
		/// </summary>
		public void AddAjaxSetting( Control ajaxifiedControl, Control updatedControl )
		{
			this.AddAjaxSetting(ajaxifiedControl, updatedControl, null);
		}

		/// <summary>
		/// A strongly-typed element that can be accessed by index.
		/// </summary>
		public AjaxSetting this[int index] 
		{
			get 
			{
				return List[index] as AjaxSetting;
			}
			set 
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// Adds a <see cref="AjaxSetting"/> with the specified value to the <see cref="AjaxSettingsCollection"/> 
		/// </summary>
		/// <param name="ajaxSetting">The <see cref="AjaxSetting"/> to add to the collection.</param>
		/// <returns>The zero-based index of the value in the <see cref="AjaxSettingsCollection"/>.</returns>
		public int Add(AjaxSetting ajaxSetting)
		{
			// The manager is set before the merge check, so the updated controls already carry it
			// even when the setting itself is not stored.
			ajaxSetting.parentManager = this.parentManager;
			ajaxSetting.SetManager();

			string controlID = ajaxSetting.AjaxControlID;
			// IDs are compared by string equality. Two settings for "Button1" become one, whose
			// UpdatedControls holds both lists; repeats are moved to the end by
			// AjaxUpdatedControlsCollection.Add.
			foreach( AjaxSetting existingSetting in this.List )
			{
				if ( controlID == existingSetting.AjaxControlID )
				{
					existingSetting.UpdatedControls.AddRange( ajaxSetting.UpdatedControls );
					// In the merge case the passed setting object is not stored. The return is the
					// index of the setting merged into.
					return this.List.IndexOf(existingSetting);
				}
			}

			// A new AjaxControlID is appended, and its zero-based index is returned.
			return List.Add(ajaxSetting);
		}
		
		/// <summary>
		/// Removes the <see cref="AjaxSetting"/> item from the <see cref="AjaxSettingsCollection"/> 
		/// </summary>
		/// <param name="ajaxSetting">The <see cref="AjaxSetting"/> to remove from the <see cref="AjaxSettingsCollection"/>.</param>
		public void Remove(AjaxSetting ajaxSetting) 
		{
			List.Remove(ajaxSetting);
		}
		
		/// <summary>
		/// Determines if the specified <see cref="AjaxSetting"/> is in the <see cref="AjaxSettingsCollection"/> 
		/// </summary>
		/// <param name="ajaxSetting">The <see cref="AjaxSetting"/> to check for in the <see cref="AjaxSettingsCollection "/>.</param>
		/// <returns>True if the <see cref="AjaxSetting"/> is in the collection, otherwise false.</returns>
		public bool Contains(AjaxSetting ajaxSetting)
		{
			return List.Contains(ajaxSetting);
		}
		
		/// <summary>
		/// Gets the index of the specified <see cref="AjaxSetting"/> in the collection 
		/// </summary>
		/// <param name="ajaxSetting">The <see cref="AjaxSetting"/> to check for in the <see cref="AjaxSettingsCollection "/> .</param>
		/// <returns>The index of the <see cref="AjaxSetting"/> specified in the collection.</returns>
		public int IndexOf(AjaxSetting ajaxSetting)
		{
			return List.IndexOf(ajaxSetting);
		}
		
		/// <summary>
		///  Inserts an <see cref="AjaxSetting "/> at the specified position in the collection
		/// </summary>
		/// <param name="index">Zero based index for inserting the <see cref="AjaxSetting"/></param>
		/// <param name="ajaxSetting">The <see cref="AjaxSetting"/> to insert into the collection.</param>
		public void Insert(int index, AjaxSetting ajaxSetting)
		{
			// Bypasses Add, so no merge or manager stamping happens, and two settings with the
			// same AjaxControlID can coexist.
			List.Insert(index, ajaxSetting);
		}

	}
}
