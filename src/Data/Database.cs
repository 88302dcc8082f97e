using System;
using System.Configuration;
using System.Data;
using System.IO;

namespace SYMETRO.Data
{
    /// <summary>
    /// The school's database: a DataSet kept as an XML file, with its schema (school.xsd) beside
    /// it. Its path is the DatabaseFile setting of the program's config file, relative to the
    /// program's folder. Changes stay in memory until Commit writes them.
    /// </summary>
    public static class Database
    {
        private static DataSet data;
        private static string fileName;

        /// <summary>
        /// The database file; setting it closes the database loaded from the old one.
        /// </summary>
        public static string FileName
        {
            get
            {
                if (fileName == null)
                {
                    string setting = ConfigurationManager.AppSettings["DatabaseFile"] ?? Path.Combine("Data", "school.xml");
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting);
                }
                return fileName;
            }
            set
            {
                fileName = value;
                data = null;
            }
        }

        public static DataSet Data
        {
            get
            {
                if (data == null)
                {
                    data = new DataSet();
                    data.ReadXmlSchema(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "school.xsd"));
                    data.ReadXml(FileName, XmlReadMode.IgnoreSchema);
                    data.AcceptChanges();
                }
                return data;
            }
        }

        public static DataTable Table(string name)
        {
            return Data.Tables[name];
        }

        /// <summary>
        /// Accepts the changes and writes the database file.
        /// </summary>
        public static void Commit()
        {
            Data.AcceptChanges();
            Data.WriteXml(FileName, XmlWriteMode.IgnoreSchema);
        }

        public static void RollBack()
        {
            Data.RejectChanges();
        }
    }
}
