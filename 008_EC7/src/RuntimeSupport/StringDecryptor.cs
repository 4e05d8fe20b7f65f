// The obfuscator's string helper under the name ConnectorLocation calls: it reads entry n of this
// assembly's string table through the string table class, and decodes nothing itself.
internal static class StringDecryptor
{
	internal static string Decrypt(int n)
	{
		return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(n);
	}
}
