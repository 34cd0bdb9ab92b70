/*
 * Declares shared Pastel types: a financial category and a version enum, a struct that holds the
 * fields of one cashbook transaction, and an interface for objects that expose a
 * TPastelApplication.
 */
using System;
using System.Windows.Forms;
using landanix.Database;
using TelneMex;
using landanix.BtLibA.Pastel;
using DevExpress.XtraEditors;
using BellaZo;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;

namespace landanix.BtLibA.Pastel
{
	public enum TPastelFinancialCategory
	{
		None=0,
		/// <summary>
		/// Bank has the explicit value 60, so a cast from the number 60 gives Bank.
		/// </summary>
		Bank=60,
	}

	public enum TPastelVersion
	{
		vNone,
		v6,
		v7,
		v8,
		v9
	}

	public struct TPastelCashbookTransaction
	{
		public int TransactionSeq;
		public int Period;
		public DateTime TrnDate;
		public string GDC;
		public string AccountNumber;
		public string Reference;
		public string Description;
		public double Amount;
		public int TaxType;
		public double TaxAmount;
		public string OpenItem;
		public string CostCode;
		public string ContraAccount;
		public double ExchangeRate;
		public double BankEchangeRate;
		/// <summary>
		/// As a byte, a batch ID can only range from 0 to 255.
		/// </summary>
		public byte BatchID;
		public int DiscountTaxType;
		public double DiscountAmount;
		public double HomeAmount;
	}

	public interface IPastelApplication
	{
		TPastelApplication PastelApplication
		{
			get;
		}
	}
}
