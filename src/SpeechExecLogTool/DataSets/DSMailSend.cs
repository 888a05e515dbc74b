using System;
using System.Data;

namespace SpeechExecLogTool.DataSets {
    
    /// <summary>
    /// Typed data set of the log files offered for sending.
    /// </summary>
    public class DSMailSend : DataSet {
        
        public DSMailSend() {
            this.DataSetName = "DSMailSend";
            this.T_LogFile = new T_LogFileDataTable();
            this.Tables.Add(this.T_LogFile);
        }
        
        public T_LogFileDataTable T_LogFile { get; private set; }
        
        public class T_LogFileDataTable : TypedDataTable<T_LogFileRow> {
            
            internal T_LogFileDataTable() : base("T_LogFile") {
                // C_Checked has no default value, so set it before reading it; the getter's cast
                // throws on DBNull.
                this.C_CheckedColumn = this.Columns.Add("C_Checked", typeof(Boolean));
                this.C_LogFilePathColumn = this.Columns.Add("C_LogFilePath", typeof(String));
                this.C_LogFileFolderColumn = this.Columns.Add("C_LogFileFolder", typeof(String));
            }
            
            public DataColumn C_CheckedColumn { get; private set; }
            
            public DataColumn C_LogFilePathColumn { get; private set; }
            
            public DataColumn C_LogFileFolderColumn { get; private set; }
            
            public T_LogFileRow NewT_LogFileRow() {
                return (T_LogFileRow)this.NewRow();
            }
            
            /// <summary>
            /// Rows.Add throws if the row is already in this table or belongs to another one.
            /// </summary>
            public void AddT_LogFileRow(T_LogFileRow row) {
                this.Rows.Add(row);
            }
        }
        
        public class T_LogFileRow : DataRow {
            
            internal T_LogFileRow(DataRowBuilder builder) : base(builder) {
            }
            
            public Boolean C_Checked {
                get { return (Boolean)this["C_Checked"]; }
                set { this["C_Checked"] = value; }
            }
            
            public String C_LogFilePath {
                // Path and folder read back as null when unset, instead of throwing.
                get { return this["C_LogFilePath"] as String; }
                set { this["C_LogFilePath"] = value; }
            }
            
            public String C_LogFileFolder {
                get { return this["C_LogFileFolder"] as String; }
                set { this["C_LogFileFolder"] = value; }
            }
        }
    }
}
