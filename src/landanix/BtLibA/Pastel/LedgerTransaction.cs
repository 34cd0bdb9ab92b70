/*
 * Mirrors a fixed, byte-packed record passed to native functions, so the interop marshaler can
 * copy it to and from unmanaged memory. Declaration order, field types and the SizeConst values
 * together define the byte layout, and Pack=1 removes all padding between fields.
 */
using System.Runtime.InteropServices;

namespace landanix.BtLibA.Pastel
{
	/// <summary>
	/// This type defines the LedgerTransaction type and provides access
	/// to the LedgerTransaction rec type as required by the DLL functions.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class LedgerTransaction
	{
		/// <summary>
		/// Text fields use the default ANSI character set, one byte per character, so GDC,
		/// AccNumber and DiscFlag fill 1+7+1 = 9 bytes and CurrCode starts at offset 9.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string GDC;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=7)]
		public string AccNumber;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string DiscFlag;
		public short CurrCode;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=2)]
		public string Spare;
		public short PPeriod;
		/// <summary>
		/// The initializer gives the array the four bytes the layout declares.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=4, ArraySubType = UnmanagedType.U1)]
		public byte[] DDate = new byte[4]; /* Times since 1/1/1970 */
		public short EType;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
		public string Refrence;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=5)]
		public string JobCode;
		/// <summary>
		/// Pack=1 lets these 8-byte doubles sit at unaligned offsets, matching the packed record.
		/// </summary>
		public double Amount;
		public double TaxAmt;
		public double ThisCurrTaxAmount;
		public double BankTaxAmount;
		public double CurrAmt;
		public double BankCurrAmount;
		public short ReconFlag;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=36)]
		public string Description ;
		public short TaxType;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=3)]
		public string Country ;          /* ISO country code */
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string Generated;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string PayBased;
		public byte UserID; 		/* For Banking purposes */
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string WhichUserRef;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=7)]
		public string LinkAcc ;
		public byte UpdateReconFlag ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1)]
		public string ChequeFlag ;
		public int LinkID ;
		public byte InInv ;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=4, ArraySubType = UnmanagedType.U1)]
		public byte[] TaxReportDate = new byte[4];   /* Times since 1/1/1970 */
		public short TaxReportPeriod;
		public int BatchID ;
		/// <summary>
		/// Constructor
		/// </summary>
		public LedgerTransaction()
		{
		}
	}
}
