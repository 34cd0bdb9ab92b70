namespace landanix.BtLibA.Pastel
{
	public static class PastelCashbook
	{
		public const int MaxDescriptionLength = 36;

		// The cashbook import file is comma separated with quoted strings: a description may hold neither.
		public static string FormatTransactionDescription(string ADescription)
		{
			// Quotes are removed and commas become spaces before trimming. Truncation is applied
			// after trimming, so a 40-character result keeps its first 36. Null input throws.
			string description = ADescription.Replace("\"", "").Replace(",", " ").Trim();
			return description.Length > MaxDescriptionLength ? description.Substring(0, MaxDescriptionLength) : description;
		}
	}
}
