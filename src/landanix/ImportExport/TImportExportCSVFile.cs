/*
 * Reads and writes comma-separated text on top of the text file base class. Import walks each
 * non-empty line character by character, removing quote characters while tracking whether it is
 * inside a quoted field, replaces every unquoted comma with a marker character and splits on that
 * marker. Each line becomes one string array in FTextData. Export writes the first cell of each
 * row and, when MaxRowsInFile is positive, starts a new numbered file after that many rows.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace landanix.ImportExport
{
	public class TImportExportCSVFile : TImportExportTextFile
	{
		/// <summary>
		/// Zero or less keeps all rows in one output file.
		/// </summary>
		public int MaxRowsInFile = 0;

		/// <summary>
		/// Import requires a positive value; it is not used to split lines.
		/// </summary>
		public int NumberOfColumns
		{
			get;
			set;
		} = 0;

		public TImportExportCSVFile()
		{
			InitClass();
		}

		public TImportExportCSVFile(string AFileName)
			: base(AFileName)
		{
			InitClass();
		}

		private void InitClass()
		{
			QuoteChar = '"';
			Delimiter = new[] { ',' };
		}

		//TImportExportCSVFile
		public override void Import()
		{
			if (!PreImportCheck())
				return;

			StreamReader textIn = null;

			try
			{
				textIn = new StreamReader(FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Cannot open the import file.\r\n" + ex.Message);
				return;
			}

			try
			{
				string lineIn;
				bool lSkip = false;
				char[] quoteHackChars = { Convert.ToChar(148) };

				// lSkip lives outside the loop, so a quote still open at the end of a line carries
				// its state into the next line.
				while (textIn.Peek() >= 0)
				{
					lineIn = textIn.ReadLine();
					if (lineIn.Length == 0)
						continue;

					for (int j = 0; j < lineIn.Length; j++)
					{
						// Trace for a,"b,c",d: the first comma becomes the marker; the opening
						// quote is removed and sets lSkip; the comma inside quotes is kept; the
						// closing quote before a comma is removed; the next comma becomes the
						// marker. Splitting gives "a", "b,c", "d".
						if (!lSkip && lineIn[j] == '"')
						{
							lSkip = true;

							// Remove the quotechar.
							lineIn = lineIn.Remove(j, 1);
							// Check for "".

							if (lineIn[j] == '"')
							{
								// A doubled quote right after opening removes both characters and
								// ends the quoted state, so "" gives an empty field.
								lineIn = lineIn.Remove(j, 1);
								lSkip = false;
							}
						}
						else if (lSkip && lineIn[j] == '"')
						{
							// A quote that ends the line closes the field and is removed.
							if (j == lineIn.Length - 1)
							{
								lSkip = false;
								lineIn = lineIn.Remove(j, 1);
								continue;
							}

							// Check for closing the quote. i.e. ","
							for (int k = j + 1; k < lineIn.Length; k++)
							{
								// A quote inside a quoted field closes it only when the next
								// non-space character is the delimiter; otherwise it stays as a
								// literal character.
								if (lineIn[k] != Delimiter[0] && lineIn[k] == ' ')
									continue;
								else if (lineIn[k] != Delimiter[0] && lineIn[k] != ' ')
									break;
								else
								{
									lSkip = false;
									lineIn = lineIn.Remove(j, 1);
									break;
								}
							}
						}

						if (lineIn[j] == Delimiter[0] && !lSkip)
						{
							// The marker is inserted after the delimiter and the delimiter is then
							// removed, so the marker takes its place at index j.
							lineIn = lineIn.Insert(j + 1, Convert.ToString(quoteHackChars[0]));
							if (j != lineIn.Length - 1)
								lineIn = lineIn.Remove(j, 1);
						}

					}//for

					// One array per line; row lengths may differ and NumberOfColumns is not
					// enforced.
					FTextData.Add(lineIn.Split(quoteHackChars));
				}//while
			}
			finally
			{
				textIn.Close();
			}
		}//Import

		/// <summary>
		/// Failures throw rather than returning false.
		/// </summary>
		protected bool PreImportCheck()
		{
			if (NumberOfColumns <= 0)
				throw new Exception("TImportExportCSVFile: Number of columns may not be 0.");

			if (FileName.Length == 0)
				throw new Exception("TImportExportCSVFile: File Name is empty.");

			if (!File.Exists(FileName))
				throw new Exception("TImportExportCSVFile: Import File does not exist.");

			return true;
		}

		private string NewMaxRowsFileName(string AOriginalFileName, int AFileNumber)
		{
			var ext = Path.GetExtension(AOriginalFileName);
			var lFName = Path.Combine(Path.GetDirectoryName(AOriginalFileName), Path.GetFileNameWithoutExtension(AOriginalFileName));

			// "0#" pads to two digits: "data.csv" with 0 gives "data_00.csv", with 12
			// "data_12.csv", with 100 "data_100.csv".
			return string.Format("{0}_{1}{2}", lFName, AFileNumber.ToString("0#"), ext);
		}

		/// <summary>
		/// Output is always numbered from _00, even without a row limit. When the row count is an
		/// exact multiple of MaxRowsInFile, the last file created stays empty.
		/// </summary>
		public override void Export()
		{
			if (RecordCount() == 0)
				return;

			int lCounter = 0;
			int lFileCounter = 0;
			StreamWriter TheWriter = new StreamWriter(NewMaxRowsFileName(FileName, lFileCounter++));

			try
			{
				for (int i = 0; i < FTextData.Count; i++)
				{
					// Only column 0 is written; AddExportRecord stores a whole formatted line
					// there.
					TheWriter.WriteLine(FTextData[i][0]);

					if (MaxRowsInFile > 0)
						if (++lCounter >= MaxRowsInFile)
						{
							lCounter = 0;
							TheWriter.Flush();
							TheWriter.Close();
							TheWriter = new StreamWriter(NewMaxRowsFileName(FileName, lFileCounter++));
						}
				}
			}
			finally
			{
				TheWriter.Flush();
				TheWriter.Close();
			}
		}//Export()

	}//class TImportExportCSVFile
}//namespace
