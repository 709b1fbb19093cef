/*
 * Drives the Video dialog the way a caller would, then checks its properties. Each test builds a
 * dialog with Neu. Zeigen schedules a one-shot step with Danach and then blocks in ShowDialog. The
 * step runs inside the modal message loop, works the controls and closes the dialog with a button.
 * If a step throws, the exception is stored in _Fehler and every open form is closed so ShowDialog
 * returns; Zeigen then rethrows it on the test thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms crashes when two forms run on two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startrails.Tests
{
	/// <summary>
	/// Öffnet den Dialog wie ein Aufrufer: Eigenschaften setzen, ShowDialog, Knöpfe aus einem
	/// Timer drücken, Eigenschaften zurücklesen.
	/// </summary>
	public class VideoTests
	{
		/// <summary>
		/// Holds the first failure from a timer step. xUnit creates a new instance for each test,
		/// so it starts out null.
		/// </summary>
		private Exception _Fehler;

		private static Video Neu()
		{
			Video v = new Video();
			v.Breite=1920;
			v.Seitenverhältnis=16.0/9;
			v.Wiederholrate=25;
			v.Pfad=Path.GetTempPath();
			v.Datei="Nacht";
			return v;
		}

		private static Button Knopf(Video v, string name)
		{
			return (Button)v.Controls[name];
		}

		private static NumericUpDown Spinner(Video v, string name)
		{
			return (NumericUpDown)v.Controls[name];
		}

		/// <summary>
		/// Führt schritt aus, sobald der nächste Dialog läuft; ein Fehler schließt alle Formulare
		/// und wird von Zeigen weitergeworfen.
		/// </summary>
		private void Danach(Action schritt)
		{
			// A WinForms timer ticks on the UI thread, so the step runs inside whichever modal
			// loop is active when it fires.
			Timer t = new Timer();
			t.Interval=100;
			t.Tick += (s, e) =>
			{
				// Stopping first makes the step run once, even if it opens another modal dialog
				// that keeps pumping messages.
				t.Stop();
				try { schritt(); }
				catch (Exception ex)
				{
					// Keeps the earliest exception when several steps fail.
					_Fehler = _Fehler ?? ex;
					// ToList takes a copy because closing a form removes it from OpenForms during
					// the loop.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						f.Close();
				}
			};
			t.Start();
		}

		private void Zeigen(Video v, Action schritt)
		{
			// Has to be scheduled before ShowDialog, because ShowDialog blocks until the dialog
			// closes.
			Danach(schritt);
			v.ShowDialog();
			// Rethrowing through ExceptionDispatchInfo keeps the step's original stack trace.
			if (_Fehler != null)
				ExceptionDispatchInfo.Capture(_Fehler).Throw();
		}

		/// <summary>
		/// Drückt den Pfadknopf, wählt im Ordnerdialog den Ordner "Personal" (das Heimverzeichnis)
		/// und beendet ihn mit knopf; gibt die angezeigte Beschreibung zurück.
		/// </summary>
		private string OrdnerWählen(Video v, string knopf)
		{
			string beschreibung = null;
			// Scheduled before the click because the path button opens a modal folder browser, and
			// PerformClick returns only after that browser closes.
			Danach(() =>
			{
				// Expects the folder browser to be the only other open form; Single throws
				// otherwise.
				Form browser = Application.OpenForms.Cast<Form>().Single(f => f != v);
				beschreibung = browser.Controls.OfType<Label>().Single().Text;
				TreeView baum = browser.Controls.OfType<TreeView>().Single();
				baum.SelectedNode = baum.Nodes[0].Nodes[0];
				browser.Controls.OfType<Button>().Single(b => b.Text == knopf).PerformClick();
			});
			Knopf(v, "_PathButton").PerformClick();
			// Already set here, since the step ran before PerformClick returned.
			return beschreibung;
		}

		[Fact]
		public void Öffnen_zeigt_Texte_aus_den_Ressourcen_und_Werte_des_Aufrufers()
		{
			Video v = Neu();
			Zeigen(v, () =>
			{
				Assert.Equal("Video output", v.Text);
				Assert.Equal(new[] { "Output size (width/height)", "Frame rate", "frames/s", "Output", "Cancel", "OK" },
					new[] { "label1", "label2", "label3", "label4", "cancelBtn", "OKbtn" }.Select(n => v.Controls[n].Text));
				Assert.NotNull(Knopf(v, "_PathButton").Image);
				Assert.Equal(25m, Spinner(v, "_spnWiederholrate").Value);
				Assert.Equal("Nacht", v.Controls["_edAVIFile"].Text);
				Assert.Equal(1920m, Spinner(v, "_spnVideoHorz").Value);
				// 1920 / (16/9) = 1080.
				Assert.Equal(1080m, Spinner(v, "_spnVideoVert").Value);
				Knopf(v, "OKbtn").PerformClick();
			});
			Assert.Equal(1920, v.Breite);
		}

		[Fact]
		public void Breitenänderung_setzt_Höhe_mit_Bankrundung_und_Breite()
		{
			Video v = Neu();
			v.Seitenverhältnis=2;
			Zeigen(v, () =>
			{
				// With aspect 2, 641/2 = 320.5 rounds to the even 320, and 643/2 = 321.5 rounds to
				// 322.
				Spinner(v, "_spnVideoHorz").Value = 641;
				Assert.Equal(320m, Spinner(v, "_spnVideoVert").Value);
				Spinner(v, "_spnVideoHorz").Value = 643;
				Assert.Equal(322m, Spinner(v, "_spnVideoVert").Value);
				Knopf(v, "cancelBtn").PerformClick();
			});
			// The width is kept even though the dialog was cancelled.
			Assert.Equal(643, v.Breite);
		}

		[Fact]
		public void Bildwiederholrate_setzt_Wiederholrate()
		{
			Video v = Neu();
			Zeigen(v, () =>
			{
				Spinner(v, "_spnWiederholrate").Value = 30;
				Knopf(v, "cancelBtn").PerformClick();
			});
			Assert.Equal(30, v.Wiederholrate);
		}

		[Fact]
		public void Pfadknopf_übernimmt_den_Ordner_nur_nach_OK()
		{
			Video v = Neu();
			string beschreibung = null, nachAbbrechen = null;
			Zeigen(v, () =>
			{
				beschreibung = OrdnerWählen(v, "Cancel");
				nachAbbrechen = v.Pfad;
				OrdnerWählen(v, "OK");
				Knopf(v, "cancelBtn").PerformClick();
			});
			Assert.Equal("Choose the output folder", beschreibung);
			// Cancelling the browser leaves Pfad at the value set in Neu.
			Assert.Equal(Path.GetTempPath(), nachAbbrechen);
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), v.Pfad);
		}

		[Theory]
		[InlineData("OKbtn", 1, "Polarstern")]
		[InlineData("cancelBtn", 0, "Nacht")]
		public void OK_gibt_1_und_Datei_zurück_Abbrechen_lässt_0(string knopf, int ok, string datei)
		{
			Video v = Neu();
			Zeigen(v, () =>
			{
				v.Controls["_edAVIFile"].Text = "Polarstern";
				Knopf(v, knopf).PerformClick();
			});
			// Only OK sets OK to 1 and takes over the edited file name; Cancel keeps "Nacht".
			Assert.Equal(ok, v.OK);
			Assert.Equal(datei, v.Datei);
		}
	}
}
