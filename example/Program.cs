using BIB;
using System;
using System.Data;

namespace PELVEDEX.Example {

    /// <summary>
    /// Beispielprogramm: Pfade als Parameter dieses Computers speichern, DataSet laden,
    /// ggf. eine Zeile anfügen und speichern, DataSet als XML ausgeben.
    /// </summary>
    static class cProgram {

        #region Methods

        /// <summary>
        /// Aufruf: Example.exe [schema.xsd daten.xml [wert ...]]
        /// </summary>
        static void Main(string[] args) {
            // Mit zwei Pfaden werden sie als xsdPath und xmlPath dieses Computers gespeichert,
            // sonst gilt, was schon gespeichert ist.
            if (args.Length >= 2) {
                cParameter.SetProgrammVariable("xsdPath", args[0], true);
                cParameter.SetProgrammVariable("xmlPath", args[1], true);
            }
            Console.WriteLine("xsdPath: " + cParameter.getProgrammVariable("xsdPath", true));

            IDataSet dataSet = new cDataSetXML();
            DataSet ds = dataSet.Load();
            // Weitere Werte bilden eine neue Zeile der ersten Tabelle.
            if (args.Length > 2) {
                DataRow row = ds.Tables[0].NewRow();
                for (int i = 2; i < args.Length; i++) {
                    row[i - 2] = args[i];
                }
                ds.Tables[0].Rows.Add(row);
                dataSet.Save(ds);
            }
            Console.WriteLine(ds.GetXml());
        }
        #endregion Methods
    }
}
