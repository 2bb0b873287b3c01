using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BoxStandIn;
using HAVAFullSetup.MelnoroMessage;
using Microsoft.Win32;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// IR learning on the advanced video tab: learn, test, retry or accept, clear, clear
	// all, and export and import of .lrn files through ir_load_loc.exe.
	public class IRLearningTests
	{
		/// <summary>
		/// Advanced, Video, then the IR learning tab; Yes to the question whether the input should
		/// use learned commands.
		/// </summary>
		static void ToLearningTab(Wizard w)
		{
			AdvancedModeTests.EnterAdvanced(w);
			w.Get<Button>("buttonAdvancedVideo").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedVideoTab"), w.Location);
			w.Answer("Yes");
			w.Get<TabControl>("tabControlAdvancedVideoSettings").SelectedTab = w.Get<TabPage>("tabPageIRLearning");
			Assert.True(w.PumpUntil(() => w.Get<Button>("buttonLearn").Visible));
		}

		/// <summary>
		/// Clicks the button while the boxes that open are answered in turn: a learning box by the
		/// button named (the box shown while the box listens closes itself), a file dialog by the
		/// path typed in and its Open or Save button. Gives the texts of the boxes answered.
		/// </summary>
		static List<string> Clicking(Wizard w, string strButton, params string[] answers)
		{
			List<string> seen = new List<string>();
			Queue<string> queue = new Queue<string>(answers);
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms)
				{
					if (box == w.Form || !box.Visible || box is BigLearningBox || queue.Count == 0)
						continue;
					List<Control> controls = new List<Control> { box };
					for (int i = 0; i < controls.Count; i++)
						controls.AddRange(controls[i].Controls.Cast<Control>());
					ComboBox fileName = controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
					if (fileName != null)
						fileName.Text = queue.Peek();
					Button button = controls.OfType<Button>().FirstOrDefault(b => b.Visible &&
						(fileName == null ? b.Text == queue.Peek() : b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save"));
					if (button == null)
						continue;
					seen.Add(string.Join("\n", controls.Select(c => c.Text)));
					queue.Dequeue();
					button.PerformClick();
					return;
				}
			};
			timer.Start();
			try { w.Get<Button>(strButton).PerformClick(); }
			finally { timer.Stop(); }
			Assert.Empty(queue);
			return seen;
		}

		static string Listed(Wizard w, string strList)
		{
			return string.Join(",", w.Get<ListBox>(strList).Items.Cast<string>());
		}

		/// <summary>The keys the box holds patterns for on its learned device.</summary>
		static string OnTheBox(Wizard w)
		{
			return w.Box(s => string.Join(",", s.Learned.SelectMany(d => d.Set == 20 ? d.Patterns : new List<LearnedPattern>()).Select(p => p.Key)));
		}

		[Fact]
		public void LearnedCommandsReachTheBoxAndComeBackFromTheirExportIntoABoxWithNone()
		{
			Wizard.Run(w =>
			{
				ToLearningTab(w);
				string strFile = Path.Combine(w.StateFolder, "codes.lrn");

				// Power: the captured pattern is tested, then accepted. Digit 0: learned again,
				// then accepted.
				Clicking(w, "buttonLearn", "Test", "Accept");
				Assert.StartsWith("pattern 1: 9000 4500", w.Box(s => s.LastIrSent));
				Clicking(w, "buttonLearn", "Retry", "Accept");
				Assert.Equal("Power,Digit 0", Listed(w, "listBoxLearnedCommands"));
				Assert.Equal("Digit 1", w.Get<ListBox>("listBoxCommands").Text);
				Assert.Equal("1,2", OnTheBox(w));

				w.Get<ListBox>("listBoxLearnedCommands").SelectedIndex = 1;
				w.Get<Button>("buttonLearnTest").PerformClick();
				Assert.StartsWith("pattern 2: 9000 4500", w.Box(s => s.LastIrSent));
				Clicking(w, "buttonLearnExport", strFile);
				Assert.Contains("key 2 67 9000 4500", File.ReadAllText(strFile));

				w.Get<ListBox>("listBoxLearnedCommands").SelectedIndex = 0;
				w.Get<Button>("buttonClear").PerformClick();
				Assert.Equal("Digit 0", Listed(w, "listBoxLearnedCommands"));
				Assert.Equal("2", OnTheBox(w));
				w.Get<Button>("buttonClearAll").PerformClick();
				Assert.Equal("", Listed(w, "listBoxLearnedCommands"));
				Assert.Equal("", OnTheBox(w));

				w.ChangeBox(s => s.Learned.Clear());
				Clicking(w, "buttonLearnImport", strFile);
				Assert.Equal("Power,Digit 0", Listed(w, "listBoxLearnedCommands"));
				Assert.Equal("1,2", OnTheBox(w));
			});
		}

		[Fact]
		public void WithNoRemoteControlInFrontLearningTimesOutAndCancelLeavesTheCommandUnlearned()
		{
			Wizard.Run(w =>
			{
				ToLearningTab(w);
				w.ChangeBox(s => s.RemoteInFront = false);
				// The box listens for the seconds of the wizard's LearnTimeout value.
				Registry.CurrentUser.OpenSubKey("Software\\" + w.Get<string>("m_strHavaSetupWizardRootKey"), true)
					.SetValue("LearnTimeout", "1");

				List<string> seen = Clicking(w, "buttonLearn", "Cancel");

				Assert.Contains(ResourceReader.GetString("str_601"), seen[0]);
				Assert.Equal("", Listed(w, "listBoxLearnedCommands"));
				Assert.Equal("Power", w.Get<ListBox>("listBoxCommands").Text);
				Assert.Equal("", OnTheBox(w));
			});
		}
	}
}
