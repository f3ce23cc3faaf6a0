/*
 * Creates any missing SQLite tables and indexes from CREATE statements stored in an embedded XML
 * resource. BeforeWork loads the statements into two name-to-query collections, one for tables and
 * one for indexes. DoWork then opens a connection, asks sqlite_master which objects already exist,
 * and runs the statements only for the rest. Tables are handled before indexes, so an index
 * statement finds its table already created.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.SQLite;
using System.Xml;
using Evdevio.Global;

namespace Evdevio.Data.Worker {
    public class SchemaChecker : Evdevio.Worker.BaseWorker {        

        /// <summary>
        /// Manifest resource name of the embedded schema; if it is not found,
        /// GetManifestResourceStream returns null and the load below fails into the catch.
        /// </summary>
        private const string SCHEMA_FILE_NAME 	= "Evdevio.Resources.hnSchema.xml";

        /// <summary>
        /// XPath to the create element whose children each hold one CREATE statement, with the
        /// object name in their name attribute.
        /// </summary>
        private const string PATH_CREATE_TABLE  	= "//hnSchema/ddl/create[@type='table']";
        private const string PATH_CREATE_INDEX  	= "//hnSchema/ddl/create[@type='index']";

        /// <summary>
        /// Opened and closed within DoWork only, and null outside it.
        /// </summary>
        private SQLiteConnection connection;

        /// <summary>
        /// Object name to SQL text; checkAndCreateSchema removes the names it finds in the
        /// database, so after a run these hold only the objects that run created.
        /// </summary>
        private PropertyCollection tables;
        private PropertyCollection indexes;

        protected override void BeforeWork() {
            base.BeforeWork ();

            // load schema file
            Assembly asm = Assembly.GetExecutingAssembly();

            try {
                using(System.IO.Stream stream = asm.GetManifestResourceStream(SCHEMA_FILE_NAME)) {

                    XmlDocument xmldoc = new XmlDocument();
                    // Disables resolution of external references while the embedded XML is loaded.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(stream);

                    this.tables  = loadSchemaQuery(xmldoc, PATH_CREATE_TABLE);
                    this.indexes = loadSchemaQuery(xmldoc, PATH_CREATE_INDEX);

                }
            } catch(System.Exception ex) {
                // A load failure is logged but not rethrown, which leaves the collections unset
                // for DoWork.
                _logger.Error(ex, "[BeforeWork] 테이블 스키마 확인작업 준비중에 에러 발생함.");
            }
        }

        protected override void DoWork() {
            try {
                this.connection = new SQLiteConnection(GlobalProperty.GetSQLiteConnectionString());
                this.connection.Open();

                // Tables first, so the index statements run against tables that already exist.
                this.checkAndCreateSchema("table", this.tables);
                this.checkAndCreateSchema("index", this.indexes);

            } catch(System.Exception ex) {
                _logger.Error(ex, "SchemaChecker DoWork Error");
                // Unlike BeforeWork, errors here are rethrown after logging; the finally block
                // still closes the connection.
                throw ex;
            } finally {
                if (this.connection != null) {
                    this.connection.Close();
                    this.connection = null;
                }
            }
        }

        private PropertyCollection loadSchemaQuery(XmlDocument doc, string path) {
            PropertyCollection retCollection = new PropertyCollection();

            // Only the first matching create element is used; if there is none, the method returns
            // null rather than an empty collection.
            XmlNode createNode = doc.DocumentElement.SelectSingleNode(path);

            if(createNode == null) {
                _logger.Error("[BeforeWork] find \"create\" element in XML file");
                return null;
            }

            XmlNodeList objNodes = createNode.ChildNodes;

            if (objNodes == null) {
                _logger.Error("[BeforeWork] find \"create\"'s child nodes in XML file");
                return null;
            }

            foreach (XmlNode node in objNodes) {
                // object name
                string objName = node.Attributes["name"].Value;

                // create sql
                string query = node.InnerText;

                _logger.Debug("Loading Schema Creation Query. Object Name: {0}, Create Query: {1}", objName, query);

                // Add throws on a duplicate object name, and the exception ends the loading of
                // both collections in BeforeWork's catch.
                retCollection.Add(objName, query);

            }

            return retCollection;
        }

        private void checkAndCreateSchema(string objectType, PropertyCollection propColl) {
            // get all objects of the given type
            SQLiteCommand selectCommand = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = @type", this.connection);
            // Parameterized type filter, called with "table" or "index" in the form sqlite_master
            // stores them.
            selectCommand.Parameters.AddWithValue("@type", objectType);
            SQLiteDataReader dr = selectCommand.ExecuteReader();

            while(dr.Read()) {
                // Names are matched as exact keys, so an existing object is skipped only if its
                // name equals the XML name attribute.
                if(propColl.ContainsKey(dr["name"])) {
                    // remove already exists object query
                    propColl.Remove(dr["name"]);
                }
            }

            if(propColl.Count > 0) {
                // create not exists object
                foreach(string key in propColl.Keys) {
                    _logger.Debug("Create {0} {1}", objectType, key);
                    // Each remaining statement runs as is on the open connection; a failure
                    // propagates to DoWork, which logs and rethrows it, and the later statements
                    // of that pass are not run.
                    new SQLiteCommand((string) propColl[key], this.connection).ExecuteNonQuery();
                }
            }
        }
    }
}
