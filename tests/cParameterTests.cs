/*
 * Exercises cParameter settings and cDataSetXML through the static cParameter state. Each test
 * builds a GUID-based name or folder, so values kept from earlier runs cannot match. The third
 * test stores xsdPath and xmlPath as local settings, then loads, saves and reloads the XML data
 * through them.
 */
using BIB;
using System;
using System.Data;
using System.IO;
using Xunit;

namespace PELVEDEX.Tests {

    /// <summary>
    /// Tests von cParameter und cDataSetXML. Beide teilen den statischen Zustand von cParameter,
    /// daher stehen sie in einer Klasse und laufen nie parallel.
    /// </summary>
    public class cParameterTests {

        #region Tests

        [Fact]
        public void StoredSettingReadsBackFromFile() {
            string name = "test_" + Guid.NewGuid().ToString("N");
            cParameter.SetProgrammVariable(name, "eins");
            cParameter.SetProgrammVariable(name, "zwei");
            cParameter.SetProgrammVariable(name + "'s", "drei");
            cParameter.DataSet = null;

            Assert.Equal("zwei", cParameter.getProgrammVariable(name));
            // Two writes under one name must leave a single row, so the second write replaces the
            // first.
            Assert.Single(cParameter.DataSet.Tables[0].Select("variablenname = '" + name + "'"));
            // A quote in the name must not break storage or lookup.
            Assert.Equal("drei", cParameter.getProgrammVariable(name + "'s"));
            // An unknown name reads as an empty string, not null.
            Assert.Equal("", cParameter.getProgrammVariable(name + "_nie"));
        }

        [Fact]
        public void LocalSettingIsKeptForThisComputerOnly() {
            string name = "test_" + Guid.NewGuid().ToString("N");
            cParameter.SetProgrammVariable(name, "lokal", true);
            cParameter.DataSet = null;

            Assert.Equal("lokal", cParameter.getProgrammVariable(name, true));
            // Without the local flag the same name is not found.
            Assert.Equal("", cParameter.getProgrammVariable(name));
        }

        [Fact]
        public void DataSetXMLLoadsAndSavesThroughIDataSet() {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var schema = new DataSet("daten");
            schema.Tables.Add("eintrag").Columns.Add("text");
            schema.WriteXmlSchema(Path.Combine(dir, "daten.xsd"));
            cParameter.SetProgrammVariable("xsdPath", Path.Combine(dir, "daten.xsd"), true);
            cParameter.SetProgrammVariable("xmlPath", Path.Combine(dir, "daten.xml"), true);

            IDataSet dataSet = new cDataSetXML();
            DataSet loaded = dataSet.Load();
            Assert.Equal("eintrag", loaded.Tables[0].TableName);
            // A missing data file yields the schema's table with no rows.
            Assert.Empty(loaded.Tables[0].Rows);
            loaded.Tables[0].Rows.Add("Zeile");
            dataSet.Save(loaded);

            // A fresh instance proves the row reached the file.
            Assert.Equal("Zeile", new cDataSetXML().Load().Tables[0].Rows[0]["text"]);
            // Erneutes Laden liest die Zeilen nicht doppelt ein.
            Assert.Single(dataSet.Load().Tables[0].Rows);
            // Gespeichert wird das übergebene DataSet.
            DataSet other = loaded.Clone();
            other.Tables[0].Rows.Add("Andere");
            dataSet.Save(other);
            Assert.Equal("Andere", new cDataSetXML().Load().Tables[0].Rows[0]["text"]);

            cParameter.SetProgrammVariable("xsdPath", "", true);
            // An empty schema path makes Load fail.
            Assert.ThrowsAny<Exception>(() => new cDataSetXML().Load());
            Directory.Delete(dir, true);
        }

        #endregion Tests
    }
}
