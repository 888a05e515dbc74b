using System;
using System.Data;

namespace SpeechExecLogTool.DataSets {
    
    /// <summary>
    /// Typed data set of the path variables shown by the path browser.
    /// </summary>
    public class DSVariables : DataSet {
        
        public DSVariables() {
            this.DataSetName = "DSVariables";
            this.T_Variable = new T_VariableDataTable();
            this.Tables.Add(this.T_Variable);
        }
        
        public T_VariableDataTable T_Variable { get; private set; }
        
        public class T_VariableDataTable : TypedDataTable<T_VariableRow> {
            
            internal T_VariableDataTable() : base("T_Variable") {
                // No unique constraint is set, so two rows may carry the same C_ID.
                this.C_IDColumn = this.Columns.Add("C_ID", typeof(String));
                this.C_ValueColumn = this.Columns.Add("C_Value", typeof(String));
            }
            
            public DataColumn C_IDColumn { get; private set; }
            
            public DataColumn C_ValueColumn { get; private set; }
            
            public T_VariableRow NewT_VariableRow() {
                return (T_VariableRow)this.NewRow();
            }
            
            /// <summary>
            /// Rows.Add throws if the row is already in this table or belongs to another one.
            /// </summary>
            public void AddT_VariableRow(T_VariableRow row) {
                this.Rows.Add(row);
            }
        }
        
        public class T_VariableRow : DataRow {
            
            internal T_VariableRow(DataRowBuilder builder) : base(builder) {
            }
            
            public String C_ID {
                // Both accessors return null for an unset value.
                get { return this["C_ID"] as String; }
                set { this["C_ID"] = value; }
            }
            
            public String C_Value {
                get { return this["C_Value"] as String; }
                set { this["C_Value"] = value; }
            }
        }
    }
}
