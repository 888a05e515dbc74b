using System;
using System.Data;

namespace SpeechExecLogTool.DataSets {
    
    /// <summary>
    /// Typed data set of the log components: the components and their sub-components.
    /// </summary>
    public class DSLogTool : DataSet {
        
        /// <summary>
        /// The tables are added before the relation, because a relation's columns must already
        /// belong to tables of this data set.
        /// </summary>
        public DSLogTool() {
            this.DataSetName = "DSLogTool";
            this.T_Components = new T_ComponentsDataTable();
            this.T_SubComponents = new T_SubComponentsDataTable();
            this.Tables.Add(this.T_Components);
            this.Tables.Add(this.T_SubComponents);
            // With false, no constraints are created. Component names need not be unique, and a
            // sub-component may name a parent that has no row; the relation only links rows by
            // name.
            this.Relations.Add("T_Components_T_SubComponents", this.T_Components.C_ComponentNameColumn, this.T_SubComponents.C_ParentComponentNameColumn, false);
        }
        
        public T_ComponentsDataTable T_Components { get; private set; }
        
        public T_SubComponentsDataTable T_SubComponents { get; private set; }
        
        public class T_ComponentsDataTable : TypedDataTable<T_ComponentsRow> {
            
            internal T_ComponentsDataTable() : base("T_Components") {
                // Column names are repeated as strings in the row accessors, so a rename has to
                // change both places.
                this.C_ComponentNameColumn = this.Columns.Add("C_ComponentName", typeof(String));
                this.C_LogLevelColumn = this.Columns.Add("C_LogLevel", typeof(String));
                this.C_LogFilePathColumn = this.Columns.Add("C_LogFilePath", typeof(String));
            }
            
            public DataColumn C_ComponentNameColumn { get; private set; }
            
            public DataColumn C_LogLevelColumn { get; private set; }
            
            public DataColumn C_LogFilePathColumn { get; private set; }
            
            public T_ComponentsRow NewT_ComponentsRow() {
                return (T_ComponentsRow)this.NewRow();
            }
            
            public void AddT_ComponentsRow(T_ComponentsRow row) {
                // Rows.Add throws if the row is already in this table or belongs to another one.
                this.Rows.Add(row);
            }
        }
        
        public class T_SubComponentsDataTable : TypedDataTable<T_SubComponentsRow> {
            
            internal T_SubComponentsDataTable() : base("T_SubComponents") {
                this.C_ParentComponentNameColumn = this.Columns.Add("C_ParentComponentName", typeof(String));
                this.C_ComponentNameColumn = this.Columns.Add("C_ComponentName", typeof(String));
                this.C_LogLevelColumn = this.Columns.Add("C_LogLevel", typeof(String));
                this.C_LogFilePathColumn = this.Columns.Add("C_LogFilePath", typeof(String));
                this.C_LockedColumn = this.Columns.Add("C_Locked", typeof(Boolean));
                // New rows start unlocked, so C_Locked can be read before it is set. Its cast
                // throws only if DBNull is stored explicitly.
                this.C_LockedColumn.DefaultValue = false;
            }
            
            public DataColumn C_ParentComponentNameColumn { get; private set; }
            
            public DataColumn C_ComponentNameColumn { get; private set; }
            
            public DataColumn C_LogLevelColumn { get; private set; }
            
            public DataColumn C_LogFilePathColumn { get; private set; }
            
            public DataColumn C_LockedColumn { get; private set; }
            
            public T_SubComponentsRow NewT_SubComponentsRow() {
                return (T_SubComponentsRow)this.NewRow();
            }
            
            public void AddT_SubComponentsRow(T_SubComponentsRow row) {
                this.Rows.Add(row);
            }
        }
        
        public class T_ComponentsRow : DataRow {
            
            internal T_ComponentsRow(DataRowBuilder builder) : base(builder) {
            }
            
            public String C_ComponentName {
                // "as String" turns DBNull into null, so the string getters never throw on an
                // unset value.
                get { return this["C_ComponentName"] as String; }
                set { this["C_ComponentName"] = value; }
            }
            
            public String C_LogLevel {
                get { return this["C_LogLevel"] as String; }
                set { this["C_LogLevel"] = value; }
            }
            
            public String C_LogFilePath {
                get { return this["C_LogFilePath"] as String; }
                set { this["C_LogFilePath"] = value; }
            }
        }
        
        public class T_SubComponentsRow : DataRow {
            
            internal T_SubComponentsRow(DataRowBuilder builder) : base(builder) {
            }
            
            public String C_ParentComponentName {
                get { return this["C_ParentComponentName"] as String; }
                set { this["C_ParentComponentName"] = value; }
            }
            
            public String C_ComponentName {
                get { return this["C_ComponentName"] as String; }
                set { this["C_ComponentName"] = value; }
            }
            
            public String C_LogLevel {
                get { return this["C_LogLevel"] as String; }
                set { this["C_LogLevel"] = value; }
            }
            
            public String C_LogFilePath {
                get { return this["C_LogFilePath"] as String; }
                set { this["C_LogFilePath"] = value; }
            }
            
            public Boolean C_Locked {
                // The cast throws InvalidCastException when the cell holds DBNull.
                get { return (Boolean)this["C_Locked"]; }
                set { this["C_Locked"] = value; }
            }
        }
    }
}
