/*
 * Describes the byte layout of one supplier master record so it can be marshaled to and from an
 * unmanaged buffer. It also defines a lighter supplier type, which is the type
 * TPastelImportSupplierMaster.AddSupplier takes. The record type fixes the width and order of
 * every field. The lighter type has no widths and no balance or sales history, and it widens the
 * short fields to int.
 */
using System;
using System.Runtime.InteropServices;
              
namespace landanix.BtLibA.Pastel
{
  /// <summary>
  /// Sequential layout with Pack = 1 puts fields in declaration order with no padding, so each
  /// offset is the sum of the widths before it. For example, SupplCode (6) plus SupplDesc (40)
  /// places BalanceThis01 at byte 46. Ansi makes each ByValTStr one byte per character. Adding,
  /// removing or reordering any field shifts every later offset.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public class TSupplierMasterA
  {
    /// <summary>
    /// A ByValTStr buffer counts its terminating null when marshaled out, so this 6-byte code
    /// carries at most 5 characters.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
    public string SupplCode;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
    public string SupplDesc;
    /// <summary>
    /// There are thirteen periods for this year, then thirteen for last year. Each group of 26
    /// doubles takes 26 × 8 = 208 bytes, and the Sales and CurrBalance blocks below repeat the same
    /// shape.
    /// </summary>
    public double BalanceThis01;
    public double BalanceThis02;
    public double BalanceThis03;
    public double BalanceThis04;
    public double BalanceThis05;
    public double BalanceThis06;
    public double BalanceThis07;
    public double BalanceThis08;
    public double BalanceThis09;
    public double BalanceThis10;
    public double BalanceThis11;
    public double BalanceThis12;
    public double BalanceThis13;
    public double BalanceLast01;
    public double BalanceLast02;
    public double BalanceLast03;
    public double BalanceLast04;
    public double BalanceLast05;
    public double BalanceLast06;
    public double BalanceLast07;
    public double BalanceLast08;
    public double BalanceLast09;
    public double BalanceLast10;
    public double BalanceLast11;
    public double BalanceLast12;
    public double BalanceLast13;
    public double SalesThis01;
    public double SalesThis02;
    public double SalesThis03;
    public double SalesThis04;
    public double SalesThis05;
    public double SalesThis06;
    public double SalesThis07;
    public double SalesThis08;
    public double SalesThis09;
    public double SalesThis10;
    public double SalesThis11;
    public double SalesThis12;
    public double SalesThis13;
    public double SalesLast01;
    public double SalesLast02;
    public double SalesLast03;
    public double SalesLast04;
    public double SalesLast05;
    public double SalesLast06;
    public double SalesLast07;
    public double SalesLast08;
    public double SalesLast09;
    public double SalesLast10;
    public double SalesLast11;
    public double SalesLast12;
    public double SalesLast13;
    /// <summary>
    /// These are five 30-byte postal address lines, 150 bytes in all. DelAddress01 to DelAddress05
    /// repeat the same shape.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string PostAddress01;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string PostAddress02;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string PostAddress03;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string PostAddress04;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string PostAddress05;
    /// <summary>
    /// Each short field takes 2 bytes in the record. TSupplierMaster holds the terms and currency
    /// code as int, so copying them back here needs values within -32768 to 32767.
    /// </summary>
    public short TaxCode;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string ExemptRef;
    public short SettlementTerms;
    public short PaymentTerms;
    /// <summary>
    /// These are four raw bytes with no stated encoding. The initializer sizes the array to match
    /// SizeConst, so a new instance already fits the layout.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
    public Byte[] LastCrDate = new Byte[4];
    public double LastCrAmount;
    /// <summary>
    /// Blocked is a plain byte, while OpenItem and MonthOrDay are one-element byte arrays. Both
    /// forms take exactly 1 byte in the record.
    /// </summary>
    public Byte Blocked;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.U1)]
    public Byte[] OpenItem = new Byte[1];
    public Byte OverRideTax;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.U1)]
    public Byte[] MonthOrDay = new Byte[1];
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
    public string IncExc;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
    public string CountryCode;
    public short CurrencyCode;
    /// <summary>
    /// CreditLimit is a 4-byte int, unlike the double balances, so it holds whole numbers only.
    /// </summary>
    public int CreditLimit;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string Contact;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string Telephone;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string Cellphone;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string Fax;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string DelAddress01;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string DelAddress02;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string DelAddress03;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string DelAddress04;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
    public string DelAddress05;
    public double CurrBalanceThis01;
    public double CurrBalanceThis02;
    public double CurrBalanceThis03;
    public double CurrBalanceThis04;
    public double CurrBalanceThis05;
    public double CurrBalanceThis06;
    public double CurrBalanceThis07;
    public double CurrBalanceThis08;
    public double CurrBalanceThis09;
    public double CurrBalanceThis10;
    public double CurrBalanceThis11;
    public double CurrBalanceThis12;
    public double CurrBalanceThis13;
    public double CurrBalanceLast01;
    public double CurrBalanceLast02;
    public double CurrBalanceLast03;
    public double CurrBalanceLast04;
    public double CurrBalanceLast05;
    public double CurrBalanceLast06;
    public double CurrBalanceLast07;
    public double CurrBalanceLast08;
    public double CurrBalanceLast09;
    public double CurrBalanceLast10;
    public double CurrBalanceLast11;
    public double CurrBalanceLast12;
    public double CurrBalanceLast13;
    /// <summary>
    /// These are five 16-byte free-text fields, 80 bytes in all.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string UserDefined01;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string UserDefined02;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string UserDefined03;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string UserDefined04;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string UserDefined05;
    /// <summary>
    /// There are five ageing amounts stored as doubles, 40 bytes together.
    /// </summary>
    public double Ageing01;
    public double Ageing02;
    public double Ageing03;
    public double Ageing04;
    public double Ageing05;
    public short UseAgedMessages;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
    public string Email;
    public short StatPrintorEmail;
    public short DocPrintorEmail;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
    public string Freight01;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string Ship;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    public string Password;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
    public string Link1099;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string DefaultContraAccount;
    /// <summary>
    /// UpdatedOn is stored as 19 bytes of text, whereas CreateDate is 4 raw bytes, so the two
    /// date-like fields must be read differently.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
    public string UpdatedOn;
    /// <summary>
    /// These 14 bytes hold no named data, but they keep CreateDate at its offset at the end of the
    /// record.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
    public string Spare;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
    public Byte[] CreateDate = new Byte[4];
  }

  /// <summary>
  /// This supplier type exists only in managed code and has no layout attributes or width limits.
  /// Its strings can be longer than the matching record fields, and its numeric codes are int
  /// rather than short.
  /// </summary>
  public class TSupplierMaster
  {
    public string SupplCode;
    public string SupplDesc;
    public string PostAddress01;
    public string PostAddress02;
    public string PostAddress03;
    public string PostAddress04;
    public string PostAddress05;
    public int SettlementTerms;
    public int PaymentTerms;
    /// <summary>
    /// OpenItem is an int here but a one-element byte array in TSupplierMasterA, so converting
    /// between the two goes through that single byte.
    /// </summary>
    public int OpenItem;
    public int CurrencyCode;
    public string Contact;
    public string Telephone;
    public string Cellphone;
    public string Fax;
    public string DelAddress01;
    public string DelAddress02;
    public string DelAddress03;
    public string DelAddress04;
    public string DelAddress05;
    public string Email;
  }
}
