/*
 * Loads program settings into a shared DataSet from a schema file and an XML file beside the
 * executable, then looks up single values by name. Call init before getProgrammVariable, which
 * filters the first table.
 */
#region usings

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

#endregion

namespace PELVEDEX
{
    public static partial class cParameter
    {
        #region Fields

        #endregion Fields

        #region Methods

        public static void init()
        {
            _xsdPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xsdFile);
            _xmlPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), _xmlFile);

            // The file is read until a read succeeds; later calls only recompute the paths.
            if (_DataSet == null)
            {
                try
                {
                    _DataSet = new DataSet();
                    _DataSet.ReadXmlSchema(_xsdPath);
                    _DataSet.ReadXml(_xmlPath);
                }
                catch (Exception)
                {
                    // Resetting to null lets a later init call retry the read instead of keeping a
                    // half-filled DataSet.
                    _DataSet = null;
                    throw;
                }
            }
        }

        public static string getProgrammVariable(string Variablenname_)
        {
            try
            {
                // Single quotes are doubled so the name stays one literal: a'b becomes 'a''b'.
                DataRow[] dataRows = DataSet.Tables[0].Select("variablenname = '" + (Variablenname_ ?? string.Empty).Replace("'", "''") + "'");
                return dataRows[0]["wert"].ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                // An unmatched name, which leaves the row array empty, also returns an empty
                // string.
                return string.Empty;
            }
        }

        #endregion Methods
    }
}
