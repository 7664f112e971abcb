/*
 * Tests the LoadingPanelID converter on AjaxUpdatedControl and on RadAjaxPanel. For both, the
 * standard values are the IDs of the AjaxLoadingPanel components in the container they reach
 * through a site, and other components such as Button1 are left out. The panels are added as
 * PanelB first, but the tests expect them listed as PanelA, PanelB.
 */
using System.ComponentModel;
using System.Linq;
using System.Web.UI.WebControls;
using Stubs;
using Telerik.WebControls;
using Xunit;

namespace WebControls.Tests
{
	public class LoadingPanelIDConverterTests
	{
		readonly Container container = new Container();

		public LoadingPanelIDConverterTests()
		{
			foreach (string id in new string[] { "PanelB", "PanelA" })
			{
				AjaxLoadingPanel panel = new AjaxLoadingPanel();
				panel.ID = id;
				container.Add(panel);
			}
			Button button = new Button();
			button.ID = "Button1";
			container.Add(button);
		}

		static TypeConverter ConverterOf(object instance, string property)
		{
			return TypeDescriptor.GetProperties(instance)[property].Converter;
		}

		[Fact]
		public void UpdatedControlOffersTheLoadingPanelsOfItsSite()
		{
			AjaxUpdatedControl updatedControl = new AjaxUpdatedControl();
			RadAjaxManager manager = new RadAjaxManager();
			container.Add(manager);
			// The updated control is never added to the container; borrowing the manager's site is
			// what lets the converter reach the panels.
			updatedControl.Site = manager.Site;
			TypeConverter converter = ConverterOf(updatedControl, "LoadingPanelID");

			Assert.Equal(new object[] { "PanelA", "PanelB" }, converter.GetStandardValues(new TypeDescriptorContext(updatedControl)).Cast<object>());
			// Without a context, the converter returns null rather than an empty list.
			Assert.Null(converter.GetStandardValues(null));
		}

		[Fact]
		public void AjaxPanelOffersTheLoadingPanelsOfItsContainer()
		{
			RadAjaxPanel ajaxPanel = new RadAjaxPanel();
			// Adding the panel to the container sites it, so its own site leads the converter to
			// the loading panels.
			container.Add(ajaxPanel);

			Assert.Equal(new object[] { "PanelA", "PanelB" }, ConverterOf(ajaxPanel, "LoadingPanelID").GetStandardValues(new TypeDescriptorContext(ajaxPanel)).Cast<object>());
		}
	}
}
