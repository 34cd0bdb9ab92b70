/*
 * Holds text records as a list of string arrays (row, then column) plus quote and delimiter
 * settings for subclasses. GetCellValue returns "" outside the data and strips one surrounding
 * quote character. AddExportRecord formats each value by its runtime type and joins the values
 * with the delimiter into a single-cell row. Import and Export here throw, so a subclass must
 * override them.
 */
using System;
using System.Collections.Generic;
using Math = landanix.Tools.TMath;
using landanix.Tools.DateTimeTools;
using landanix.Tools.StringConverter;
using System.Windows.Forms;

namespace landanix.ImportExport
{
	// This is the class you will want to inherit from.
	public abstract class TImportExportTextFile : TImportExportFile
	{
		public char QuoteChar
		{
			get;
			set;
		}

		/// <summary>
		/// Every character is appended in order to form the separator between exported columns.
		/// </summary>
		public char[] Delimiter;

		public bool MustRemoveQuotes = true;

		public List<string[]> TextData
		{
			get { return FTextData; }
			set { FTextData = value; }
		}

		/// <summary>
		/// Text written for booleans, and the format string used for doubles.
		/// </summary>
		public string
			  BoolFalse = "False",
			  BoolTrue = "True",
			  NumberOfDecimals = "0.00";

		/// <summary>
		/// When true, exported dates carry no time part.
		/// </summary>
		public bool ExcludeTimeFromDate = true;

		protected List<string[]> FTextData = new List<string[]>();

		//FTextData(row, column)

		public TImportExportTextFile()
		{
			InitClass();
		}

		public TImportExportTextFile(string AFileName)
				 : base(AFileName)
		{
			InitClass();
		}

		private void InitClass()
		{
		}

		/// <summary>
		/// Removes at most one leading and one trailing QuoteChar, e.g. "\"abc\"" becomes "abc".
		/// </summary>
		public string RemoveQuotes(string AValue)
		{
			if (AValue.Length == 0)
				return AValue;

			if (!MustRemoveQuotes)
				return AValue;

			if (AValue[0].CompareTo(QuoteChar) == 0)
				AValue = AValue.Remove(0, 1);

			if (AValue[AValue.Length - 1].CompareTo(QuoteChar) == 0)
				AValue = AValue.Remove(AValue.Length - 1, 1);
			return AValue;
		}

		public string GetCellValue(int ARecord, int AColumn)
		{
			// A row or column beyond the data yields "".
			if (TextData.Count < ARecord + 1)
				return "";

			if (TextData[ARecord].Length < AColumn + 1)
				return "";

			return RemoveQuotes((TextData[ARecord][AColumn]));
		}

		public override int RecordCount()
		{
			return FTextData.Count;
		}

		public override void Import()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void Export()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		private string FormatColumn(object AColumn)
		{
			// Matches on the lowercased type name. Strings and DateTime values are wrapped in
			// QuoteChar, a double such as 3.14159 with "0.00" gives 3.14, bools map to BoolTrue or
			// BoolFalse, and anything else uses ToString.
			if (AColumn.GetType().Name.ToLower() == "string")
				return QuoteChar + AColumn.ToString() + QuoteChar;
			else if (AColumn.GetType().Name.ToLower() == "datetime")
				return QuoteChar +
					 TDateTimeTools.DateTimeAsStringDMY((DateTime)AColumn, !ExcludeTimeFromDate) +
					 QuoteChar;
			else if (AColumn.GetType().Name.ToLower() == "double")
				return ((double)AColumn).ToString(NumberOfDecimals);
			else if (AColumn.GetType().Name.ToLower() == "boolean")
				return ((bool)AColumn) ? BoolTrue : BoolFalse;
			else
				return AColumn.ToString();
		}

		public override void AddExportRecord(params object[] AColumns)
		{
			// The whole record is kept in cell 0, which is what the CSV Export writes.
			string[] lStringArray = { "" };
			string delim = "";

			foreach (object column in AColumns)
			{
				lStringArray[0] += delim + FormatColumn(column);
				// The separator is built only after the first column, so there is no leading
				// delimiter: ("a", 2.5, true) with ',' and '"' gives "a" quoted, then 2.50, then
				// True, joined by commas.
				if (delim.Length == 0)
					for (int i = 0; i < Delimiter.Length; i++)
						delim += Delimiter[i];
			}

			FTextData.Add(lStringArray);
			// Lets the UI process pending messages while many records are added.
			Application.DoEvents();
		}

		public void AddExportRecord(string ARecord)
		{
			FTextData.Add(new[] { ARecord });
			Application.DoEvents();
		}

	}//class TImportExportTextFile
}//namespace
