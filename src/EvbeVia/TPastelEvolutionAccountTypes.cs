namespace EvbeVia
{
	/// <summary>
	/// Account type filters of the GL lookups; None lists every account type.
	/// </summary>
	public static class TPastelEvolutionAccountTypes
	{
		/// <summary>
		/// Adds no account-type filter to the GL lookup SQL.
		/// </summary>
		public const string None = "";
	}
}
