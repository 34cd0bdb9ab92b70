// -------------------------------------------------------------------------------
//
//  This is a generated file.
//
// -------------------------------------------------------------------------------
using System.Runtime.InteropServices;

using landanix.Database;

namespace landanix.BtLibA.Pastel
{
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi, Pack=1)]
public class TCustomerMasterA
{
	/// <summary>
	/// CM1001F1 
	/// C(Category)
	/// </summary>
	public short Category;
	/// <summary>
	/// CM1001F2 
	/// C(CustomerCode)
	/// Customer or Debtor code
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=6)]
	public string CustomerCode;
	/// <summary>
	/// CM1001F3 
	/// C(CustomerDesc)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=40)]
	public string CustomerDesc;
	/// <summary>
	/// CM1001F4 
	/// F(BalanceThis01)
	/// </summary>
	public double BalanceThis01;
	/// <summary>
	/// CM1001F5 
	/// F(BalanceThis02)
	/// </summary>
	public double BalanceThis02;
	/// <summary>
	/// CM1001F6 
	/// F(BalanceThis03)
	/// </summary>
	public double BalanceThis03;
	/// <summary>
	/// CM1001F7 
	/// F(BalanceThis04)
	/// </summary>
	public double BalanceThis04;
	/// <summary>
	/// CM1001F8 
	/// F(BalanceThis05)
	/// </summary>
	public double BalanceThis05;
	/// <summary>
	/// CM1001F9 
	/// F(BalanceThis06)
	/// </summary>
	public double BalanceThis06;
	/// <summary>
	/// CM1001F10 
	/// F(BalanceThis07)
	/// </summary>
	public double BalanceThis07;
	/// <summary>
	/// CM1001F11 
	/// F(BalanceThis08)
	/// </summary>
	public double BalanceThis08;
	/// <summary>
	/// CM1001F12 
	/// F(BalanceThis09)
	/// </summary>
	public double BalanceThis09;
	/// <summary>
	/// CM1001F13 
	/// F(BalanceThis10)
	/// </summary>
	public double BalanceThis10;
	/// <summary>
	/// CM1001F14 
	/// F(BalanceThis11)
	/// </summary>
	public double BalanceThis11;
	/// <summary>
	/// CM1001F15 
	/// F(BalanceThis12)
	/// </summary>
	public double BalanceThis12;
	/// <summary>
	/// CM1001F16 
	/// F(BalanceThis13)
	/// </summary>
	public double BalanceThis13;
	/// <summary>
	/// CM1001F17 
	/// F(BalanceLast01)
	/// </summary>
	public double BalanceLast01;
	/// <summary>
	/// CM1001F18 
	/// F(BalanceLast02)
	/// </summary>
	public double BalanceLast02;
	/// <summary>
	/// CM1001F19 
	/// F(BalanceLast03)
	/// </summary>
	public double BalanceLast03;
	/// <summary>
	/// CM1001F20 
	/// F(BalanceLast04)
	/// </summary>
	public double BalanceLast04;
	/// <summary>
	/// CM1001F21 
	/// F(BalanceLast05)
	/// </summary>
	public double BalanceLast05;
	/// <summary>
	/// CM1001F22 
	/// F(BalanceLast06)
	/// </summary>
	public double BalanceLast06;
	/// <summary>
	/// CM1001F23 
	/// F(BalanceLast07)
	/// </summary>
	public double BalanceLast07;
	/// <summary>
	/// CM1001F24 
	/// F(BalanceLast08)
	/// </summary>
	public double BalanceLast08;
	/// <summary>
	/// CM1001F25 
	/// F(BalanceLast09)
	/// </summary>
	public double BalanceLast09;
	/// <summary>
	/// CM1001F26 
	/// F(BalanceLast10)
	/// </summary>
	public double BalanceLast10;
	/// <summary>
	/// CM1001F27 
	/// F(BalanceLast11)
	/// </summary>
	public double BalanceLast11;
	/// <summary>
	/// CM1001F28 
	/// F(BalanceLast12)
	/// </summary>
	public double BalanceLast12;
	/// <summary>
	/// CM1001F29 
	/// F(BalanceLast13)
	/// </summary>
	public double BalanceLast13;
	/// <summary>
	/// CM1001F30 
	/// F(SalesThis01)
	/// </summary>
	public double SalesThis01;
	/// <summary>
	/// CM1001F31 
	/// F(SalesThis02)
	/// </summary>
	public double SalesThis02;
	/// <summary>
	/// CM1001F32 
	/// F(SalesThis03)
	/// </summary>
	public double SalesThis03;
	/// <summary>
	/// CM1001F33 
	/// F(SalesThis04)
	/// </summary>
	public double SalesThis04;
	/// <summary>
	/// CM1001F34 
	/// F(SalesThis05)
	/// </summary>
	public double SalesThis05;
	/// <summary>
	/// CM1001F35 
	/// F(SalesThis06)
	/// </summary>
	public double SalesThis06;
	/// <summary>
	/// CM1001F36 
	/// F(SalesThis07)
	/// </summary>
	public double SalesThis07;
	/// <summary>
	/// CM1001F37 
	/// F(SalesThis08)
	/// </summary>
	public double SalesThis08;
	/// <summary>
	/// CM1001F38 
	/// F(SalesThis09)
	/// </summary>
	public double SalesThis09;
	/// <summary>
	/// CM1001F39 
	/// F(SalesThis10)
	/// </summary>
	public double SalesThis10;
	/// <summary>
	/// CM1001F40 
	/// F(SalesThis11)
	/// </summary>
	public double SalesThis11;
	/// <summary>
	/// CM1001F41 
	/// F(SalesThis12)
	/// </summary>
	public double SalesThis12;
	/// <summary>
	/// CM1001F42 
	/// F(SalesThis13)
	/// </summary>
	public double SalesThis13;
	/// <summary>
	/// CM1001F43 
	/// F(SalesLast01)
	/// </summary>
	public double SalesLast01;
	/// <summary>
	/// CM1001F44 
	/// F(SalesLast02)
	/// </summary>
	public double SalesLast02;
	/// <summary>
	/// CM1001F45 
	/// F(SalesLast03)
	/// </summary>
	public double SalesLast03;
	/// <summary>
	/// CM1001F46 
	/// F(SalesLast04)
	/// </summary>
	public double SalesLast04;
	/// <summary>
	/// CM1001F47 
	/// F(SalesLast05)
	/// </summary>
	public double SalesLast05;
	/// <summary>
	/// CM1001F48 
	/// F(SalesLast06)
	/// </summary>
	public double SalesLast06;
	/// <summary>
	/// CM1001F49 
	/// F(SalesLast07)
	/// </summary>
	public double SalesLast07;
	/// <summary>
	/// CM1001F50 
	/// F(SalesLast08)
	/// </summary>
	public double SalesLast08;
	/// <summary>
	/// CM1001F51 
	/// F(SalesLast09)
	/// </summary>
	public double SalesLast09;
	/// <summary>
	/// CM1001F52 
	/// F(SalesLast10)
	/// </summary>
	public double SalesLast10;
	/// <summary>
	/// CM1001F53 
	/// F(SalesLast11)
	/// </summary>
	public double SalesLast11;
	/// <summary>
	/// CM1001F54 
	/// F(SalesLast12)
	/// </summary>
	public double SalesLast12;
	/// <summary>
	/// CM1001F55 
	/// F(SalesLast13)
	/// </summary>
	public double SalesLast13;
	/// <summary>
	/// CM1001F56 
	/// C(PostAddress01)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
	public string PostAddress01;
	/// <summary>
	/// CM1001F57 
	/// C(PostAddress02)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
	public string PostAddress02;
	/// <summary>
	/// CM1001F58 
	/// C(PostAddress03)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
	public string PostAddress03;
	/// <summary>
	/// CM1001F59 
	/// C(PostAddress04)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
	public string PostAddress04;
	/// <summary>
	/// CM1001F60 
	/// C(PostAddress05)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
	public string PostAddress05;
	/// <summary>
	/// CM1001F61 
	/// C(TaxCode)
	/// </summary>
	public short TaxCode;
	/// <summary>
	/// CM1001F62 
	/// C(ExemptRef)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string ExemptRef;
	/// <summary>
	/// CM1001F63 
	/// C(SettlementTerms)
	/// </summary>
	public short SettlementTerms;
	/// <summary>
	/// CM1001F64 
	/// C(PaymentTerms)
	/// </summary>
	public short PaymentTerms;
	/// <summary>
	/// CM1001F65 
	/// C(Discount)
	/// </summary>
	public short Discount;
	/// <summary>
	/// CM1001F66 
	/// 6(LastCrDate)
	/// </summary>

	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.U1, SizeConst=4)]
	public byte[] LastCrDate = new byte[4];
	/// <summary>
	/// CM1001F67 
	/// F(LastCrAmount)
	/// </summary>
	public double LastCrAmount;
	/// <summary>
	/// CM1001F68 
	/// C(Blocked)
	/// </summary>
	public byte Blocked;
	/// <summary>
	/// CM1001F69 
	/// C(OpenItem)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.U1, SizeConst=1)]
	public byte[] OpenItem = new byte[1];
	/// <summary>
	/// CM1001F70 
	/// C(OverRideTax)
	/// </summary>
	public byte OverRideTax;
	/// <summary>
	/// CM1001F71 
	/// C(MonthOrDay)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.U1, SizeConst=1)]
	public byte[] MonthOrDay = new byte[1];
	/// <summary>
	/// CM1001F72 
	/// C(IncExc)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
	public string IncExc;
	/// <summary>
	/// CM1001F73 
	/// C(CountryCode)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=3)]
	public string CountryCode;
	/// <summary>
	/// CM1001F74 
	/// C(CurrencyCode)
	/// </summary>
	public short CurrencyCode;
	/// <summary>
	/// CM1001F75 
	/// C(CreditLimit)
	/// </summary>
	public int CreditLimit;
	/// <summary>
	/// CM1001F76 
	/// C(InterestAfter)
	/// </summary>
	public short InterestAfter;
	/// <summary>
	/// CM1001F77 
	/// C(PriceRegime)
	/// </summary>
	public short PriceRegime;
	/// <summary>
	/// CM1001F78 
	/// C(UseAgedMessages)
	/// </summary>
	public short UseAgedMessages;
	/// <summary>
	/// CM1001F79 
	/// F(CurrBalanceThis01)
	/// </summary>
	public double CurrBalanceThis01;
	/// <summary>
	/// CM1001F80 
	/// F(CurrBalanceThis02)
	/// </summary>
	public double CurrBalanceThis02;
	/// <summary>
	/// CM1001F81 
	/// F(CurrBalanceThis03)
	/// </summary>
	public double CurrBalanceThis03;
	/// <summary>
	/// CM1001F82 
	/// F(CurrBalanceThis04)
	/// </summary>
	public double CurrBalanceThis04;
	/// <summary>
	/// CM1001F83 
	/// F(CurrBalanceThis05)
	/// </summary>
	public double CurrBalanceThis05;
	/// <summary>
	/// CM1001F84 
	/// F(CurrBalanceThis06)
	/// </summary>
	public double CurrBalanceThis06;
	/// <summary>
	/// CM1001F85 
	/// F(CurrBalanceThis07)
	/// </summary>
	public double CurrBalanceThis07;
	/// <summary>
	/// CM1001F86 
	/// F(CurrBalanceThis08)
	/// </summary>
	public double CurrBalanceThis08;
	/// <summary>
	/// CM1001F87 
	/// F(CurrBalanceThis09)
	/// </summary>
	public double CurrBalanceThis09;
	/// <summary>
	/// CM1001F88 
	/// F(CurrBalanceThis10)
	/// </summary>
	public double CurrBalanceThis10;
	/// <summary>
	/// CM1001F89 
	/// F(CurrBalanceThis11)
	/// </summary>
	public double CurrBalanceThis11;
	/// <summary>
	/// CM1001F90 
	/// F(CurrBalanceThis12)
	/// </summary>
	public double CurrBalanceThis12;
	/// <summary>
	/// CM1001F91 
	/// F(CurrBalanceThis13)
	/// </summary>
	public double CurrBalanceThis13;
	/// <summary>
	/// CM1001F92 
	/// F(CurrBalanceLast01)
	/// </summary>
	public double CurrBalanceLast01;
	/// <summary>
	/// CM1001F93 
	/// F(CurrBalanceLast02)
	/// </summary>
	public double CurrBalanceLast02;
	/// <summary>
	/// CM1001F94 
	/// F(CurrBalanceLast03)
	/// </summary>
	public double CurrBalanceLast03;
	/// <summary>
	/// CM1001F95 
	/// F(CurrBalanceLast04)
	/// </summary>
	public double CurrBalanceLast04;
	/// <summary>
	/// CM1001F96 
	/// F(CurrBalanceLast05)
	/// </summary>
	public double CurrBalanceLast05;
	/// <summary>
	/// CM1001F97 
	/// F(CurrBalanceLast06)
	/// </summary>
	public double CurrBalanceLast06;
	/// <summary>
	/// CM1001F98 
	/// F(CurrBalanceLast07)
	/// </summary>
	public double CurrBalanceLast07;
	/// <summary>
	/// CM1001F99 
	/// F(CurrBalanceLast08)
	/// </summary>
	public double CurrBalanceLast08;
	/// <summary>
	/// CM1001F100 
	/// F(CurrBalanceLast09)
	/// </summary>
	public double CurrBalanceLast09;
	/// <summary>
	/// CM1001F101 
	/// F(CurrBalanceLast10)
	/// </summary>
	public double CurrBalanceLast10;
	/// <summary>
	/// CM1001F102 
	/// F(CurrBalanceLast11)
	/// </summary>
	public double CurrBalanceLast11;
	/// <summary>
	/// CM1001F103 
	/// F(CurrBalanceLast12)
	/// </summary>
	public double CurrBalanceLast12;
	/// <summary>
	/// CM1001F104 
	/// F(CurrBalanceLast13)
	/// </summary>
	public double CurrBalanceLast13;
	/// <summary>
	/// CM1001F105 
	/// C(UserDefined01)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string UserDefined01;
	/// <summary>
	/// CM1001F106 
	/// C(UserDefined02)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string UserDefined02;
	/// <summary>
	/// CM1001F107 
	/// C(UserDefined03)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string UserDefined03;
	/// <summary>
	/// CM1001F108 
	/// C(UserDefined04)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string UserDefined04;
	/// <summary>
	/// CM1001F109 
	/// C(UserDefined05)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string UserDefined05;
	/// <summary>
	/// CM1001F110 
	/// F(Ageing01)
	/// </summary>
	public double Ageing01;
	/// <summary>
	/// CM1001F111 
	/// F(Ageing02)
	/// </summary>
	public double Ageing02;
	/// <summary>
	/// CM1001F112 
	/// F(Ageing03)
	/// </summary>
	public double Ageing03;
	/// <summary>
	/// CM1001F113 
	/// F(Ageing04)
	/// </summary>
	public double Ageing04;
	/// <summary>
	/// CM1001F114 
	/// F(Ageing05)
	/// </summary>
	public double Ageing05;
	/// <summary>
	/// CM1001F115 
	/// C(StatPrintorEmail)
	/// </summary>
	public short StatPrintorEmail;
	/// <summary>
	/// CM1001F116 
	/// C(DocPrintorEmail)
	/// </summary>
	public short DocPrintorEmail;
	/// <summary>
	/// CM1001F117 
	/// C(InterestPer)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=13)]
	public string InterestPer;
	/// <summary>
	/// CM1001F118 
	/// C(Freight01)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=10)]
	public string Freight01;
	/// <summary>
	/// CM1001F119 
	/// C(Ship)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string Ship;
	/// <summary>
	/// CM1001F120 
	/// C(Password)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=8)]
	public string Password;
	/// <summary>
	/// CM1001F121 
	/// C(LinkWeb)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
	public string LinkWeb;
	/// <summary>
	/// CM1001F122 
	/// C(LoyaltyProg)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=5)]
	public string LoyaltyProg;
	/// <summary>
	/// CM1001F123 
	/// C(LCardNumber)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=16)]
	public string LCardNumber;
	/// <summary>
	/// CM1001F124 
	/// C(UpdatedOn)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=19)]
	public string UpdatedOn;
	/// <summary>
	/// CM1001F125 
	/// C(CashAccount)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
	public string CashAccount;
	/// <summary>
	/// CM1001F126 
	/// C(Spare)
	/// </summary>
	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
	public string Spare;
	/// <summary>
	/// CM1001F127 
	/// 6(CreateDate)
	/// </summary>

	[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.U1, SizeConst=4)]
	public byte[] CreateDate = new byte[4];
}

/// <summary>
/// Reduced customer view holding thirteen of the raw record's fields as ordinary .NET values. It
/// carries no layout attributes, so it is not a formatted type and cannot stand in for
/// TCustomerMasterA when marshaling. For the same reason, field order and string length are free
/// here. When moving values between the two, note that OpenItem is a single byte here but a
/// one-element array in the raw record, so it corresponds to element zero. Strings here have no
/// width limit, while the raw record keeps at most five characters of CustomerCode, 39 of
/// CustomerDesc and 29 of each address line. Balances, sales, tax, credit and date fields are not
/// carried.
/// </summary>
public class TCustomerMaster
{
	/// <summary>
	/// D(Category)
	/// </summary>
	public short Category;
	/// <summary>
	/// D(CustomerCode)
	/// </summary>
	public string CustomerCode;
	/// <summary>
	/// D(CustomerDesc)
	/// </summary>
	public string CustomerDesc;
	/// <summary>
	/// D(PostAddress01)
	/// </summary>
	public string PostAddress01;
	/// <summary>
	/// D(PostAddress02)
	/// </summary>
	public string PostAddress02;
	/// <summary>
	/// D(PostAddress03)
	/// </summary>
	public string PostAddress03;
	/// <summary>
	/// D(PostAddress04)
	/// </summary>
	public string PostAddress04;
	/// <summary>
	/// D(PostAddress05)
	/// </summary>
	public string PostAddress05;
	/// <summary>
	/// D(SettlementTerms)
	/// </summary>
	public short SettlementTerms;
	/// <summary>
	/// D(PaymentTerms)
	/// </summary>
	public short PaymentTerms;
	/// <summary>
	/// D(OpenItem)
	/// </summary>
	public byte OpenItem;
	/// <summary>
	/// D(CurrencyCode)
	/// </summary>
	public short CurrencyCode;
	/// <summary>
	/// D(PriceRegime)
	/// </summary>
	public short PriceRegime;
}

/// <summary>
/// Contact and delivery details for one customer, tied to it through CustomerCode. These are plain
/// strings with no layout attributes or width limits, so nothing here holds CustomerCode to the
/// six-byte width used in the raw customer record.
/// </summary>
public class TDeliveryAddress
{
	/// <summary>
	/// The customer to whom this delivery address applies
	/// </summary>
	public string CustomerCode;
	/// <summary>
	/// Contact person
	/// </summary>
	public string Contact;
	/// <summary>
	/// Telephone number
	/// </summary>
	public string Telephone;
	/// <summary>
	/// Cell phone number
	/// </summary>
	public string Cell;
	/// <summary>
	/// Fax number
	/// </summary>
	public string Fax;
	/// <summary>
	/// Delivery address line 1
	/// </summary>
	public string DelAddress01;
	/// <summary>
	/// Delivery address line 2
	/// </summary>
	public string DelAddress02;
	/// <summary>
	/// Delivery address line 3
	/// </summary>
	public string DelAddress03;
	/// <summary>
	/// Delivery address line 4
	/// </summary>
	public string DelAddress04;
	/// <summary>
	/// Delivery address line 5
	/// </summary>
	public string DelAddress05;
	/// <summary>
	/// Email address
	/// </summary>
	public string Email;
}

}
