using System;
using System.Data;
using System.Reflection;

namespace SpeechExecLogTool.DataSets {
    
    /// <summary>
    /// Base of the typed tables: rows made by the table, by ReadXml and by Select are of type TRow.
    /// </summary>
    /// <typeparam name="TRow">Typed row class with a constructor taking a DataRowBuilder</typeparam>
    public abstract class TypedDataTable<TRow> : DataTable where TRow : DataRow {
        
        protected TypedDataTable(String tableName) : base(tableName) {
        }
        
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Object[] { builder }, null);
        }
        
        protected override Type GetRowType() {
            return typeof(TRow);
        }
    }
}
