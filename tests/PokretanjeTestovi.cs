/*
 * Runs every command in primer.txt from the output folder, then asserts the log holds no error
 * marker, the last screen dump shows "WINNER", and scene 2 lists its objects in order.
 */
using System;
using System.IO;
using Xunit;

public class PokretanjeTestovi : Osnova
{
	[Fact]
	public void Primer_StizeDoDijalogaZaPobeduBezGreske_Scena2SePrikazuje()
	{
		K(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "primer.txt")));
		string izlaz = log.ToString();
		foreach (string greska in new[] { "Exception", "Greska", "no receiver", "Nema sudara", "Nepoznata" })
		{
			Assert.DoesNotContain(greska, izlaz);
		}
		// Only output after the last "> ekran" is searched, so "WINNER" must be in the final dump.
		Assert.Contains("PobednikTxt \"WINNER\"", izlaz.Substring(izlaz.LastIndexOf("> ekran")));
		K("scena 2", "ekran");
		Assert.EndsWith("GamePlay\nPlayButton\nDuckP1\nHitP1\nDuckP2\nHitP2\n", log.ToString().Replace("\r", ""));
	}
}
