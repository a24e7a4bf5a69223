using BIB;
using System.Data;

namespace PELVEDEX {
    /// <summary>
    /// Klasse zum Umgang mit gespeicherten Infos als Binding-DataSet
    /// </summary>
    public class cDataSetXML : IDataSet {
        #region Fields
        private DataSet _DataSet = new DataSet();

        // Dateinamen des DataSet.xsd und .xml
        private string _xsdPath = cParameter.getProgrammVariable("xsdPath", true);
        private string _xmlPath = cParameter.getProgrammVariable("xmlPath", true);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Löst das IDataSet -Interface
        /// </summary>
        /// <returns>Gibt als Binding verwendbares DataSet zurück.</returns>
        public DataSet Load() {
            // Uses the path stored under this name plus "_" and the computer name. If that setting
            // is missing the path is empty, and the schema read fails.
            // Rows of an earlier Load are removed first, so a second Load does not add them again.
            _DataSet.Clear();
            _DataSet.ReadXmlSchema(_xsdPath);
            // The data file is optional. Without it the schema's tables are returned with no rows.
            if (System.IO.File.Exists(_xmlPath)) {
                _DataSet.ReadXml(_xmlPath);
            }

            // Each call returns the same instance, so bindings share it.
            return _DataSet;
        }

        /// <summary>
        /// Löst das IDataSet-Interface
        /// </summary>
        /// <param name="DataSet_"></param>
        public void Save(DataSet DataSet_) {
            DataSet_.WriteXml(_xmlPath);
        }
        #endregion Methods
    }
}
