// ZAMENA (stand-in) za paket ArabicSupport (ArabicFixer): spaja arapska slova u oblike za prikaz
// (samostalni, krajnji, pocetni, srednji, prema susedima) i obrce tekst, da ga tekst sleva nadesno prikaze kako treba.
namespace ArabicSupport
{
	public class ArabicFixer
	{
		// broj oblika za prikaz svakog slova od U+0621 do U+064A (0: nije slovo); oblici idu redom od U+FE80
		const string brojOblika = "122224242444442222444444440000004444444224";

		static int Oblici(char c)
		{
			return c >= '\u0621' && c <= '\u064A' ? brojOblika[c - 0x621] - '0' : 0;
		}

		public static string Fix(string tekst)
		{
			char[] obrnut = new char[tekst.Length];
			for (int i = 0; i < tekst.Length; i++)
			{
				char c = tekst[i];
				int oblici = Oblici(c);
				if (oblici > 0)
				{
					int prvi = 0xFE80;
					for (char s = '\u0621'; s < c; s++)
					{
						prvi += Oblici(s);
					}
					bool saPrethodnim = oblici > 1 && i > 0 && Oblici(tekst[i - 1]) == 4;
					bool saSledecim = oblici == 4 && i + 1 < tekst.Length && Oblici(tekst[i + 1]) > 1;
					c = (char)(prvi + (saPrethodnim ? (saSledecim ? 3 : 1) : (saSledecim ? 2 : 0)));
				}
				obrnut[tekst.Length - 1 - i] = c;
			}
			return new string(obrnut);
		}
	}
}
