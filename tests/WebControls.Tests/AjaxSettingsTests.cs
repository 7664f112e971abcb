/*
 * Tests AjaxSettingsCollection and AjaxUpdatedControlsCollection without a designer. xUnit builds
 * a new instance for each test, so every test starts with a fresh page and an empty manager. The
 * tests check how AddAjaxSetting merges entries by initiator, how Add handles an entry that is
 * already present, how Insert skips merging, and the JavaScript array text the collection
 * produces.
 */
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.WebControls;
using Xunit;

namespace WebControls.Tests
{
	public class AjaxSettingsTests
	{
		readonly RadAjaxManager manager = new RadAjaxManager();
		readonly Button button1 = new Button();
		readonly Label label1 = new Label();
		readonly TextBox textBox1 = new TextBox();
		readonly AjaxLoadingPanel loadingPanel = new AjaxLoadingPanel();

		/// <summary>
		/// In this layout the tests expect button1's AjaxControlID to be "Button1", its plain ID.
		/// </summary>
		public AjaxSettingsTests()
		{
			Page page = new Page();
			HtmlForm form = new HtmlForm();
			page.Controls.Add(form);
			button1.ID = "Button1";
			label1.ID = "Label1";
			textBox1.ID = "TextBox1";
			loadingPanel.ID = "AjaxLoadingPanel1";
			foreach (Control control in new Control[] { manager, button1, label1, textBox1, loadingPanel })
			{
				form.Controls.Add(control);
			}
		}

		[Fact]
		public void AddAjaxSettingExtendsTheSettingOfTheSameInitiator()
		{
			// The second call uses the same initiator, so it extends the existing setting. The
			// call without a panel leaves LoadingPanelID empty; the call with a panel stores the
			// panel's UniqueID.
			manager.AjaxSettings.AddAjaxSetting(button1, label1);
			manager.AjaxSettings.AddAjaxSetting(button1, textBox1, loadingPanel);

			AjaxSetting setting = (AjaxSetting)Assert.Single(manager.AjaxSettings);
			Assert.Equal("Button1", setting.AjaxControlID);
			Assert.Equal(2, setting.UpdatedControls.Count);
			Assert.Equal("Label1", setting.UpdatedControls[0].ControlID);
			Assert.Equal("", setting.UpdatedControls[0].LoadingPanelID);
			Assert.Equal("TextBox1", setting.UpdatedControls[1].ControlID);
			Assert.Equal(loadingPanel.UniqueID, setting.UpdatedControls[1].LoadingPanelID);
			Assert.Same(manager, setting.parentManager);
			Assert.Same(manager, setting.UpdatedControls[0].parentManager);
			Assert.Same(manager, setting.UpdatedControls[1].parentManager);
		}

		[Fact]
		public void UpdatedControlAddedAgainMovesToTheEnd()
		{
			AjaxUpdatedControlsCollection controls = new AjaxUpdatedControlsCollection();
			AjaxUpdatedControl a = new AjaxUpdatedControl();
			AjaxUpdatedControl b = new AjaxUpdatedControl();
			controls.Add(a);
			controls.Add(b);

			// Adding a again returns index 1: a moves from the front to the end, and the count
			// stays at 2.
			Assert.Equal(1, controls.Add(a));
			Assert.Equal(new[] { b, a }, controls.Cast<AjaxUpdatedControl>());
		}

		[Fact]
		public void InsertKeepsASecondSettingForTheSameInitiator()
		{
			manager.AjaxSettings.AddAjaxSetting(button1, label1);
			AjaxSetting second = new AjaxSetting();
			second.AjaxControlID = "Button1";

			// Insert does not merge by AjaxControlID the way AddAjaxSetting does, so two settings
			// end up naming Button1.
			manager.AjaxSettings.Insert(0, second);

			Assert.Equal(2, manager.AjaxSettings.Count);
			Assert.Same(second, manager.AjaxSettings[0]);
		}

		[Fact]
		public void SerializeToJavascriptListsEachSettingWithTheDefaultLoadingPanel()
		{
			manager.DefaultLoadingPanelID = "DefaultPanel";
			manager.AjaxSettings.AddAjaxSetting(button1, label1);
			manager.AjaxSettings.AddAjaxSetting(textBox1, label1, loadingPanel);

			// Label1 has no panel of its own, so serialization fills in DefaultLoadingPanelID,
			// "DefaultPanel". Under TextBox1, Label1 keeps AjaxLoadingPanel1. One control can be
			// updated by two initiators.
			Assert.Equal("[{AjaxControlID:'Button1',UpdatedControls:[{ControlID:'Label1',LoadingPanelID:'DefaultPanel'}]},"
				+ "{AjaxControlID:'TextBox1',UpdatedControls:[{ControlID:'Label1',LoadingPanelID:'AjaxLoadingPanel1'}]}]",
				manager.AjaxSettings.SerializeToJavascript(manager));
		}

		[Fact]
		public void SerializeToJavascriptWithoutSettingsGivesAnEmptyArray()
		{
			Assert.Equal("[]", manager.AjaxSettings.SerializeToJavascript(manager));
		}
	}
}
