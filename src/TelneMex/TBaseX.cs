/*
 * Binds a DevExpress grid lookup editor to a DataTable, showing the value and description fields
 * as two popup columns captioned with their field names. Also returns the icon of the running
 * executable.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace TelneMex
{
	public static class TBaseX
	{
		public static void LoadItemLookUpEdit(GridLookUpEdit AItemLookUpEdit, DataTable ADataTable, string AValueMember, string ADescriptionMember, int APopupWidth, string ADisplayMember)
		{
			AItemLookUpEdit.Properties.DataSource = ADataTable;
			AItemLookUpEdit.Properties.ValueMember = AValueMember;
			AItemLookUpEdit.Properties.DisplayMember = ADisplayMember;
			// Clearing first keeps repeated calls from adding the columns twice.
			AItemLookUpEdit.Properties.View.Columns.Clear();
			AItemLookUpEdit.Properties.View.Columns.AddRange(new[] {
				new GridColumn { FieldName = AValueMember, Caption = AValueMember, Visible = true, Width = APopupWidth },
				new GridColumn { FieldName = ADescriptionMember, Caption = ADescriptionMember, Visible = true, Width = APopupWidth } });
		}
	}

	public static class Helpers
	{
		public static Icon GetIcon() => Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
	}
}
