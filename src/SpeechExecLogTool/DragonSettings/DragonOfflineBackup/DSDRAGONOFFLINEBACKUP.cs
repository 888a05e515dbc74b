using System;
using System.Data;
using SpeechExecLogTool.DataSets;

namespace SpeechExecLogTool.DragonSettings.DragonOfflineBackup.DSDRAGONOFFLINEBACKUPTableAdapters { }

namespace SpeechExecLogTool.DragonSettings.DragonOfflineBackup
{
  /// <summary>
  /// Typed data set of the Dragon offline backup settings: one row per application type.
  /// </summary>
  public class DSDRAGONOFFLINEBACKUP : DataSet
  {
    public DSDRAGONOFFLINEBACKUP()
    {
      this.DataSetName = "DSDRAGONOFFLINEBACKUP";
      this.T = new TDataTable();
      this.Tables.Add(this.T);
    }

    public TDataTable T { get; private set; }

    public class TDataTable : TypedDataTable<TRow>
    {
      internal TDataTable() : base("T")
      {
        this.AppTypeColumn = this.Columns.Add("AppType", typeof(string));
        this.BackupEnabledColumn = this.Columns.Add("BackupEnabled", typeof(bool));
        this.KeepBackupsForXDaysColumn = this.Columns.Add("KeepBackupsForXDays", typeof(int));
      }

      public DataColumn AppTypeColumn { get; private set; }

      public DataColumn BackupEnabledColumn { get; private set; }

      public DataColumn KeepBackupsForXDaysColumn { get; private set; }

      /// <summary>
      /// Rows are filled only through this method, because the row properties are read-only.
      /// </summary>
      public TRow AddTRow(string appType, bool backupEnabled, int keepBackupsForXDays)
      {
        TRow row = (TRow)this.NewRow();
        // The array order must match the column order in the constructor: AppType, BackupEnabled,
        // KeepBackupsForXDays.
        row.ItemArray = new object[] { appType, backupEnabled, keepBackupsForXDays };
        this.Rows.Add(row);
        return row;
      }
    }

    public class TRow : DataRow
    {
      internal TRow(DataRowBuilder builder) : base(builder)
      {
      }

      public string AppType
      {
        get { return this["AppType"] as string; }
      }

      public bool BackupEnabled
      {
        get { return (bool)this["BackupEnabled"]; }
      }

      public int KeepBackupsForXDays
      {
        get { return (int)this["KeepBackupsForXDays"]; }
      }

      /// <summary>
      /// Check this before reading BackupEnabled, whose cast throws on DBNull.
      /// </summary>
      public bool IsBackupEnabledNull()
      {
        return this.IsNull("BackupEnabled");
      }

      /// <summary>
      /// Check this before reading KeepBackupsForXDays, whose cast throws on DBNull.
      /// </summary>
      public bool IsKeepBackupsForXDaysNull()
      {
        return this.IsNull("KeepBackupsForXDays");
      }
    }
  }
}
