/*
 * Checks the main window's language switch and the two string resource classes. One test clicks
 * the language drop-down items and compares button texts after each click. The other reads every
 * static non-public string property of a resource class by reflection and requires a text for
 * each.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ActivePen.CorrectionEditor;
using BriteFen.Resources;
using Xunit;

namespace AutoTuningTool.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void LanguageDropDownSwitchesTheMainWindowTexts()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				// Controls.Find searches nested controls because its second argument is true, and
				// Single fails the test if the name is missing or appears twice.
				ToolStrip strip = (ToolStrip)form.Controls.Find("toolStripLanguage", true).Single();
				ToolStripDropDownButton language = (ToolStripDropDownButton)strip.Items["toolStripDropDownButtonLanguage"];
				Button start = (Button)form.Controls.Find("buttonStartTuning", true).Single();
				Button export = (Button)form.Controls.Find("buttonExportXmls", true).Single();
				Assert.Equal("Start Tuning", start.Text);

				// Chinese is clicked first and English second, so the texts are checked after a
				// switch in each direction.
				language.DropDownItems["toolStripMenuItemChinese"].PerformClick();
				Assert.Equal("语言", language.Text);
				Assert.Equal("开始调试", start.Text);
				Assert.Equal("导出 Xmls", export.Text);

				language.DropDownItems["toolStripMenuItemEnglish"].PerformClick();
				Assert.Equal("Language", language.Text);
				Assert.Equal("Start Tuning", start.Text);
			}
		}

		[Theory]
		[InlineData(typeof(AutoTuningToolMsgEn))]
		[InlineData(typeof(AutoTuningToolMsgZhHans))]
		public void EveryKeyOfTheResourceClassHasAText(System.Type strings)
		{
			PropertyInfo[] keys = strings.GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)).ToArray();
			// The floor of 180 stops the test from passing when the binding flags find no
			// properties, since an empty list would also pass the next check.
			Assert.True(keys.Length > 180);
			Assert.Empty(keys.Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => p.Name));
		}
	}
}
