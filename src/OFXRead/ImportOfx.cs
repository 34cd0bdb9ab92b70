/*
 * Reads an OFX-style text file line by line and turns each block between "<STMTTRN>" and
 * "</STMTTRN>" into an OfxTransaction in OFXTransactions. ReadFile passes trimmed lines to
 * ProcessLine, which keeps the open transaction and an in-section flag between calls, so lines
 * must arrive in file order. Inside a block, lines holding the posted date, amount, memo, name
 * and, if enabled, transaction type are cut at any closing tag and parsed. Values that cannot be
 * read fall back to zero or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using landanix.Tools.StringConverter;
using landanix.Tools.DateTimeTools;

namespace OFXRead
{
	public class OfxTransaction
	{
		public string Description
		{
			// Joins the type with the longer of Memo and Name, e.g. TrnType "DEBIT", Memo "CARD
			// 123", Name "SHOP" gives "DEBIT CARD 123"; an empty type leaves a leading space.
			get { return TrnType + " " + LongerOf(Memo, Name); }
		}

		private string LongerOf(string memo, string name)
		{
			// On equal lengths the memo wins.
			return (memo.Length >= name.Length ? memo : name);
		}

		public double Amount;
		public string Memo = "", Name = "", TrnType = "";
		public DateTime TrnDate;
	}

	public class ImportOfx
	{
		private OfxTransaction _OFXTransaction;
		private bool _TransactionSection;
		private readonly bool _useTrnTypeElement;

		public List <OfxTransaction> OFXTransactions
		{
			get { return _OFXTransactions; }
			set { _OFXTransactions = value; }
		}
		protected List <OfxTransaction> _OFXTransactions = new List <OfxTransaction>();

		/// <summary>
		/// When false, TRNTYPE lines are ignored and TrnType stays "".
		/// </summary>
		public ImportOfx(bool useTrnTypeElement)
		{
			_useTrnTypeElement = useTrnTypeElement;
		}

		public delegate void TWriteMessage(string message);

		public event TWriteMessage OnWriteMessage;

		protected void WriteMessage(string AMessage)
		{
			if (OnWriteMessage == null)
				return;

			OnWriteMessage (AMessage);

		}

		/// <summary>
		/// Throws if the file is missing, shows a message and returns false if it cannot be opened,
		/// and otherwise returns true. New transactions are appended to the existing list, so
		/// repeated calls accumulate.
		/// </summary>
		public bool ReadFile(string AFileName)
		{
			PreImportCheck(AFileName);

			StreamReader textIn = null;
			try
			{
				textIn = new StreamReader(AFileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Cannot open the import file.\r\n" + ex.Message);
				return false;
			}

			try
			{
				// Peek returns -1 at end of stream, which ends the loop.
				while (textIn.Peek() >= 0)
					ProcessLine(textIn.ReadLine().Trim());

				return true;
			}
			finally
			{
				textIn.Close();
			}
		}

		private static void PreImportCheck(string AFileName)
		{
			if (!File.Exists(AFileName))
				throw new Exception("ofxReadFile: Import File does not exist.");
		}

		private void ProcessLine(string line)
		{
			if (line.Length == 0)
				return;

         // Tags must match the whole trimmed line exactly and case-sensitively; a start tag met
         // while already inside a block is handled as an ordinary line.
         bool _isTransactionSectionStart = (!_TransactionSection && string.Compare(line, "<STMTTRN>", StringComparison.Ordinal) == 0);
         if (_isTransactionSectionStart)
			{
				_TransactionSection = true;
				_OFXTransaction = new OfxTransaction();
			}
			else
			{
            bool _isTransactionSectionEnd = (_TransactionSection && string.Compare(line, "</STMTTRN>", StringComparison.Ordinal) == 0);
            if (_isTransactionSectionEnd)
				{
					_TransactionSection = false;
					// A transaction is stored only when its end tag is seen; a block still open at
					// end of file is not added.
					_OFXTransactions.Add(_OFXTransaction);
				}
				else
				{
					if (!_TransactionSection)
						return;


					// Drops the closing tag so "<MEMO>Rent</MEMO>" becomes "<MEMO>Rent"; lines
					// without a closing tag pass unchanged.
					if (line.Contains("</"))
						line = line.Remove(line.IndexOf("</", StringComparison.Ordinal));

					// Checks run in this order and the first match wins.
					if (line.Contains("<DTPOSTED>"))
						_OFXTransaction.TrnDate = ExtractDate(line);
					else if (line.Contains("<TRNAMT>"))
						_OFXTransaction.Amount = ExtractAmount(line);
					else if (line.Contains("<MEMO>"))
						_OFXTransaction.Memo = ExtractDescription(line);
					else if (line.Contains("<NAME>"))
						_OFXTransaction.Name = ExtractDescription(line);
					else if (_useTrnTypeElement && line.Contains("<TRNTYPE>"))
						_OFXTransaction.TrnType = ExtractDescription(line);
				}
			}
		}

		private string ExtractDescription(string ALine)
		{
			// "<NAME>Shop" splits into "<NAME" and "Shop"; only the text up to any further '>' is
			// kept.
			string[] lsArray = ALine.Split('>');
			if (lsArray.Length < 2)
				return "";

			return lsArray[1];
		}

      private double ExtractAmount(string ALine)
      {
         try
         {
            string[] lsArray = ALine.Split('>');
            if (lsArray.Length < 2)
               return 0;

            // Invariant culture, so "-12.50" reads as -12.5, while "12,50" fails and yields 0.
            return double.Parse(lsArray[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

         }
         catch (Exception)
         {
            return 0;
         }
      }//ExtractAmount()

      private DateTime ExtractDate(string ALine)
		{
			try
			{
				string[] lsArray = ALine.Split('>');
				if (lsArray.Length < 2)
					return DateTime.MinValue;


				// Separators are stripped so a yyyy-mm-dd style value reaches yyyymmddToDate as
				// yyyymmdd.
				lsArray[1] = lsArray[1].Replace("-", "");
				lsArray[1] = lsArray[1].Replace("/", "");
				lsArray[1] = lsArray[1].Replace(".", "");
				lsArray[1] = lsArray[1].Replace(@"\", "");

				return TDateTimeTools.yyyymmddToDate(lsArray[1]);
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}
	}
}
