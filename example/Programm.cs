using System;

namespace Startrails.Example
{
	/// <summary>
	/// Beispiel eines Aufrufers: setzt die Werte, zeigt den Dialog Video und gibt die Werte danach
	/// in einer Zeile aus.
	/// </summary>
	class Programm
	{
		[STAThread]
		static void Main()
		{
			Video dlg = new Video();
			dlg.Breite=1920;
			dlg.Seitenverhältnis=16.0/9;
			dlg.Wiederholrate=25;
			dlg.Pfad=Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			dlg.Datei="Startrails";
			dlg.ShowDialog();
			Console.WriteLine("OK=" + dlg.OK + " Breite=" + dlg.Breite + " Wiederholrate=" + dlg.Wiederholrate
				+ " Pfad=" + dlg.Pfad + " Datei=" + dlg.Datei);
		}
	}
}
