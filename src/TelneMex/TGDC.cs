/*
 * Converts a category among three forms: the GDC enum, a display string and a one-letter code,
 * through the parallel arrays GDCStrings and GDCChars, where array index equals enum value. The
 * enum value doubles as the combo box position, which holds because LoadCombo adds GDCStrings in
 * order starting with "None". Unknown text maps to gdcNone, and gdcNone or undefined values map to
 * an empty string. The remaining methods fill WinForms and DevExpress controls or a DataTable with
 * code and description pairs.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace TelneMex
{
public static class TGDC
	{
		/// <summary>
		/// Aliases share values, e.g. gdcG equals gdcGL (1) and Customer equals gdcAR (2), so they
		/// hit the same switch cases.
		/// </summary>
		public enum GDC
		{
			gdcNone = 0,
			gdcGL = 1,
			gdcAR = 2,
			gdcAP = 3,
			gdcTransfer = 4,
			gdcG = gdcGL,
			gdcD = gdcAR,
			gdcT = gdcTransfer,
			Customer = gdcAR
		}

		/// <summary>
		/// Subset without None and Transfer, with the same values as in GDC.
		/// </summary>
		public enum GDCA
		{
			gdcGL = 1,
			gdcAR = 2,
			gdcAP = 3
		}


		/// <summary>
		/// gdcNone and undefined values give "", not GDCStrings[0].
		/// </summary>
		public static string GDCToGDCString( TGDC.GDC AGDC)
		{
			switch( AGDC)
			{
				case TGDC.GDC.gdcGL:
					return GDCStrings[ 1];
				case TGDC.GDC.gdcAR:
					return GDCStrings[ 2];
				case TGDC.GDC.gdcAP:
					return GDCStrings[ 3];
				case TGDC.GDC.gdcTransfer:
					return GDCStrings[ 4];
			}
			return "";
		}


		/// <summary>
		/// Needs an exact, culture-sensitive match with CompareTo; a null argument throws, and
		/// "None" falls through to gdcNone.
		/// </summary>
		public static TGDC.GDC GDCStringToGDC(string AGDCString)
		{
			if( AGDCString.CompareTo( GDCStrings[ 1]) == 0) 
				return TGDC.GDC.gdcGL;
			if( AGDCString.CompareTo( GDCStrings[ 2]) == 0) 
				return TGDC.GDC.gdcAR;
			if( AGDCString.CompareTo( GDCStrings[ 3]) == 0) 
				return TGDC.GDC.gdcAP;
			if( AGDCString.CompareTo( GDCStrings[ 4]) == 0) 
				return TGDC.GDC.gdcTransfer;

			return TGDC.GDC.gdcNone;			
		}


		/// <summary>
		/// Appends without clearing, so item index equals enum value.
		/// </summary>
		public static void LoadCombo(ComboBox AComboBox)
		{
			AComboBox.Items.AddRange( GDCStrings);
		}


		/// <summary>
		/// Stores the letter code and shows the description; the "None" row has an empty code.
		/// </summary>
		public static void LoadItemLookUpEdit(RepositoryItemLookUpEdit AItemLookUpEdit)
		{
			DataTable dataTable;

			dataTable = new DataTable( "GDCTable");
			// Type.GetType("System.String") resolves to typeof(string).
			dataTable.Columns.Add( new DataColumn( "GDC", System.Type.GetType( "System.String")));
			dataTable.Columns.Add( new DataColumn( "GDCDescription", System.Type.GetType( "System.String")));
			for( int i = 0; i < GDCStrings.Length; i++)
				dataTable.Rows.Add( new object[] { GDCChars[ i], GDCStrings[ i]});
            AItemLookUpEdit.DataSource = dataTable;
            AItemLookUpEdit.ValueMember = "GDC";
            AItemLookUpEdit.DisplayMember = "GDCDescription";
            AItemLookUpEdit.Columns.Add( new DevExpress.XtraEditors.Controls.LookUpColumnInfo( "GDCDescription", 100, "Description"));
		}


		public static void LoadItemLookUpEdit( LookUpEdit AItemLookUpEdit)
		{
			DataTable dataTable;

			dataTable = new DataTable( "GDCTable");
			dataTable.Columns.Add( new DataColumn( "GDC", System.Type.GetType( "System.String")));
			dataTable.Columns.Add( new DataColumn( "GDCDescription", System.Type.GetType( "System.String")));
			for( int i = 0; i < GDCStrings.Length; i++)
				dataTable.Rows.Add( new object[] { GDCChars[ i], GDCStrings[ i]});
            AItemLookUpEdit.Properties.DataSource = dataTable;
            AItemLookUpEdit.Properties.ValueMember = "GDC";
            AItemLookUpEdit.Properties.DisplayMember = "GDCDescription";
            AItemLookUpEdit.Properties.Columns.Clear();
            AItemLookUpEdit.Properties.Columns.Add( new DevExpress.XtraEditors.Controls.LookUpColumnInfo( "GDCDescription", 100, "Description"));
		}
        
        
		public static void LoadCombo(RepositoryItemComboBox AComboBox)
		{
			AComboBox.Items.AddRange( GDCStrings);
		}


		/// <summary>
		/// gdcNone and any unlisted value give GDCChars[0], the empty code.
		/// </summary>
		public static string GDCToGDCChar( TGDC.GDC AGDC)
		{
			switch( AGDC)
			{
				case TGDC.GDC.gdcGL:
					return GDCChars[ 1];
				case TGDC.GDC.gdcAR:
					return GDCChars[ 2];
				case TGDC.GDC.gdcAP:
					return GDCChars[ 3];
				case TGDC.GDC.gdcTransfer:
					return GDCChars[ 4];
			}
			return GDCChars[ 0];
		}


		/// <summary>
		/// Same mapping for the GDCA subset.
		/// </summary>
		public static string GDCToGDCChar(TGDC.GDCA AGDC)
		{
			switch( AGDC)
			{
				case TGDC.GDCA.gdcGL:
					return GDCChars[1];
				case TGDC.GDCA.gdcAR:
					return GDCChars[2];
				case TGDC.GDCA.gdcAP:
					return GDCChars[3];
			}
			return GDCChars[0];
		}


		/// <summary>
		/// Reverse of GDCToGDCChar; "" and unknown letters give gdcNone.
		/// </summary>
		public static TGDC.GDC GDCCharToGDC( string AGDCChar)
		{
			if( AGDCChar.CompareTo( GDCChars[ 1]) == 0) 
				return TGDC.GDC.gdcGL;
			if( AGDCChar.CompareTo( GDCChars[ 2]) == 0) 
				return TGDC.GDC.gdcAR;
			if( AGDCChar.CompareTo( GDCChars[ 3]) == 0) 
				return TGDC.GDC.gdcAP;
			if( AGDCChar.CompareTo( GDCChars[ 4]) == 0) 
				return TGDC.GDC.gdcTransfer;

			return TGDC.GDC.gdcNone;			
		}


		/// <summary>
		/// Takes a letter code, e.g. "C" gives gdcAP and so index 3.
		/// </summary>
		public static int GDCCharToComboIndex( string AGDCString)
		{
			return (int) GDCToComboIndex( GDCCharToGDC( AGDCString));
		}

		public static int GDCToComboIndex(TGDC.GDC AGDC)
		{
			return((int)AGDC);
		}


		/// <summary>
		/// Plain cast with no range check: 7 or -1 yields an undefined value, which
		/// ComboIndexToGDCChar then turns into "".
		/// </summary>
		public static TGDC.GDC ComboIndexToGDC( int AIndex)
		{
			return (TGDC.GDC)AIndex;
		}


		public static string ComboIndexToGDCChar(int AIndex)
		{
			return GDCToGDCChar( ComboIndexToGDC( AIndex));
		}


		/// <summary>
		/// Position i in both arrays matches enum value i; reordering either breaks every
		/// conversion above.
		/// </summary>
		public static  string[] GDCStrings = new string[] { 
			"None", "General Ledger", "Customer", "Supplier", "Transfer"};
		public static  string[] GDCChars = new string[] { 
			"", "G", "D", "C", "T"};



		/// <summary>
		/// Same pairs as LoadItemLookUpEdit, but the description column is named "Description", not
		/// "GDCDescription".
		/// </summary>
		public static DataTable GDCAsDataTable()
		{
			DataTable returnValue;

			returnValue = new DataTable("GDC");
			returnValue.Columns.Add(new DataColumn("GDC", System.Type.GetType("System.String")));
			returnValue.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));
			for (int i = 0; i < GDCStrings.Length; i++)
				returnValue.Rows.Add(new object[] { GDCChars[i], GDCStrings[i] });
			return returnValue;
		}

}
}
