/*
 * Saves, restores and deletes DevExpress grid view layouts as XML files named after each view.
 * They are kept in the folder named by the "Layout" registry value, or else in a Layout folder
 * under the user's data folder. Layout errors are swallowed: a failed restore returns false and
 * the other operations do nothing. LayoutUnchanged compares the view's current layout version with
 * the version of the stored layout.
 */
using System;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace CashbookUtilities2.Tools;

public static class GridLayoutHelperFunctions
{
    public static bool LoadGridLayout(BaseView dataGridView)
    {
        string layoutFileName = FormatGridLayoutFileName(dataGridView);
        try
        {
            // A missing file returns false and leaves the view's current layout untouched.
            if (!File.Exists(layoutFileName)) return false;
            dataGridView.RestoreLayoutFromXml(layoutFileName, OptionsLayoutBase.FullLayout);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static void SaveGridLayout(BaseView dataGridView)
    {
        try
        {
            dataGridView.SaveLayoutToXml(FormatGridLayoutFileName(dataGridView), OptionsLayoutBase.FullLayout);
        }
        catch
        {
            /* Ignore since grid layout is not important */
        }
    }

    public static void DeleteGridLayout(BaseView dataGridView)
    {
        try
        {
            string layoutFileName = FormatGridLayoutFileName(dataGridView);
            if (!File.Exists(layoutFileName)) return;
            File.Delete(layoutFileName);
        }
        catch
        { 
            /* Ignore since grid layout is not important */
        }
    }

    public static string FormatGridLayoutFileName(BaseView dataGridView) => FormatGridLayoutFileName(dataGridView.Name);

    public static string FormatGridLayoutFileName(string gridName)
    {
        string layoutStorePath = GetLayoutStorePath();
        // A view named "gridView1" maps to "<layout folder>\gridView1.xml", so views with the same
        // name share one file.
        return Path.Combine(layoutStorePath, gridName + ".xml");
    }

    private static string GetLayoutStorePath()
    {
        string layoutStorePath = RegistryHelperFunctions.GetRegistryStringValue("Layout", Path.Combine(DataFolderHelperFunctions.CommonDataPath, "Layout"));
        if (!Directory.Exists(layoutStorePath))
            Directory.CreateDirectory(layoutStorePath);
        return layoutStorePath;
    }

    private static string GetLayoutVersion(DevExpress.XtraGrid.Views.Base.ColumnView view) => view.OptionsLayout.LayoutVersion;

    public static bool LayoutUnchanged(this DevExpress.XtraGrid.Views.Base.ColumnView view, LayoutAllowEventArgs layoutAllowEventArgs)
    {
        // An ordinal, case-sensitive comparison; the arguments are cast to LayoutUpgradeEventArgs
        // to reach PreviousVersion.
        return string.Compare(GetLayoutVersion(view), ((LayoutUpgradeEventArgs)layoutAllowEventArgs).PreviousVersion, StringComparison.Ordinal) == 0;
    }
}
