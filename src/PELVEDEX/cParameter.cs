using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace PELVEDEX {

    /// <summary>
    /// Allgemeine und programmbezogene Parameter
    /// </summary>
    static public partial class cParameter {

        #region Fields
        static DataSet _DataSet;
        static string _xsdPath = string.Empty;
        static string _xsdFile = "parameter.xsd";
        static string _xmlPath = string.Empty;
        static string _xmlFile = "parameter.xml";
        static string _ComputerName = Environment.MachineName;
        private static string _Variablenname = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// DataSet mit Parametern
        /// </summary>
        public static DataSet DataSet {
            get {
                // Reading this property always calls Load. Only the first successful call reads the files, so
                // later reads return the cached set without reading the file again.
                Load();
                return _DataSet;
            }

            set {
                _DataSet = value;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Speichert alle Einstellungen
        /// </summary>
        public static void save() {
            _DataSet.WriteXml(_xmlPath);
        }

        /// <summary>
        /// Lädt dataset bei Bedarf aus XML-Datei.
        /// </summary>
        public static void Load() {
            // The paths are rebuilt on every call from the executable's folder, not from the
            // working directory.
            _xsdPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xsdFile);
            _xmlPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xmlFile);
            // Both the schema and the data file must exist here, or the read throws. Callers
            // reading through the DataSet property see that exception.
            if (_DataSet == null) {
                try {
                    _DataSet = new DataSet();
                    _DataSet.ReadXmlSchema(_xsdPath);
                    _DataSet.ReadXml(_xmlPath);
                }
                catch (Exception) {
                    // A failed read keeps no set, so the next call reads the files again.
                    _DataSet = null;
                    throw;
                }
            }
        }

        public static void Save() {
            _xsdPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xsdFile);
            _xmlPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xmlFile);
            if (_DataSet != null) {
                _DataSet.WriteXml(_xmlPath);
            }
        }
        /// <summary>
        /// Holt eine Variable aus einem DataSet.
        /// </summary>
        /// <param name="Variablenname_">Name</param>
        /// <param name="local_">ergänzt den Variablennamen noch um den Computername.</param>
        /// <returns>Wert</returns>
        public static string getProgrammVariable(string Variablenname_, bool local_ = false) {
            setVariablenname(Variablenname_, local_);
            try {
                // Single quotes are doubled so a name containing ' stays one literal in the Select
                // filter. If several rows match, only the first is used.
                DataRow[] drr = DataSet.Tables[0].Select("variablenname = '" + (_Variablenname ?? string.Empty).Replace("'", "''") + "'");
                return drr[0]["wert"].ToString() ?? string.Empty;
            }
            catch (Exception) {
                // A missing file, missing table or missing row all give an empty string. A setting
                // that is absent therefore looks the same as one stored empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Setzt eine Variable im DataSet, speichert das DataSet
        /// </summary>
        /// <param name="Variablenname_"></param>
        /// <param name="Wert_"></param>
        public static void SetProgrammVariable(string Variablenname_, string Wert_, bool local_ = false) {
            setVariablenname(Variablenname_, local_);

            DataRow[] drr = DataSet.Tables[0].Select("variablenname = '" + (_Variablenname ?? string.Empty).Replace("'", "''") + "'");
            if (drr.Count() == 0) {
                DataRow newRow = DataSet.Tables[0].NewRow();
                newRow["variablenname"] = _Variablenname;
                newRow["wert"] = Wert_;
                DataSet.Tables[0].Rows.Add(newRow);
            }
            else {
                drr[0]["wert"] = Wert_;
            }
            // Every change writes the whole file at once. Any exception here is passed on, so
            // the caller is told that the value was not stored.
            Save();
        }

        /// <summary>
        /// Erweitert ggf. den Variablennamen um weitere Infos
        /// </summary>
        /// <param name="Variablenname_">Varaiable</param>
        /// <param name="local_">Ergänzt Variablennamen Local_</param>
        private static void setVariablenname(string Variablenname_, bool local_) {
            if (local_) {
                // For example "xsdPath" on computer "PC1" becomes "xsdPath_PC1". The same setting
                // can then hold a different value on each computer.
                _Variablenname = Variablenname_ + "_" + _ComputerName;
            }
            else {
                _Variablenname = Variablenname_;
            }
        }
        #endregion Methods
    }
}
