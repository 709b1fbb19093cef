namespace Startrails
{
	/// <summary>
	/// Zusammenfassung für Startrails: steht für die Bibliothek, deren Assembly die Texte
	/// (startrails.WinFormStrings) enthält.
	/// </summary>
	public class Startrails
	{
	}
}
