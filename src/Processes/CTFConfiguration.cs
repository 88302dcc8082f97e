/*
 * Loads the CTF settings row and the destination rows into entities, tracks edits to destinations
 * by status and a Deleted list, and writes them all back on Save. Populate must run before
 * Changed, Valid, Save, GetNewDestination or DeleteDestination, since each of these reads what it
 * builds. The type menu is filled separately by PopulateExportTypes or PopulateImportTypes.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The CTF settings and alternative destinations in the store, and the CTF types the type
    /// menu offers.
    /// </summary>
    public class CTFConfiguration
    {
        /// <summary>
        /// Shared by every instance; Stud_Att_Summary and Att_Module return these same objects by
        /// position, so the order here must match them.
        /// </summary>
        private static readonly List<CTFAttendanceSource> attendanceSources = new List<CTFAttendanceSource> {
            new CTFAttendanceSource("Stud_Att_Summary", "Student attendance summary"),
            new CTFAttendanceSource("Att_Module", "Attendance module")
        };

        public CTFConfigurationSetting ConfigurationSettingEntity { get; private set; }
        public CTFDestinationCollection CTFDestinationCollection { get; private set; }
        public Dictionary<string, string> HashTableCTFTypes { get; private set; }

        public CTFConfiguration()
        {
            HashTableCTFTypes = new Dictionary<string, string>();
        }

        public object Stud_Att_Summary
        {
            get { return attendanceSources[0]; }
        }

        public object Att_Module
        {
            get { return attendanceSources[1]; }
        }

        /// <summary>
        /// Loads the settings and the destinations from the store, dropping what was not saved.
        /// </summary>
        public void Populate()
        {
            // Only the first CTFSettings row is read, so an empty table makes Rows[0] throw.
            ConfigurationSettingEntity = new CTFConfigurationSetting(Database.Table("CTFSettings").Rows[0], attendanceSources);
            CTFDestinationCollection = new CTFDestinationCollection();
            foreach (DataRow row in Database.Table("CTFDestination").Rows)
            {
                CTFDestination destination = new CTFDestination(row["Code"] as string, row["Description"] as string, CTFDestinationStatus.Unchanged);
                // StoredCode keeps the code as loaded, so Save can still find this row by key
                // after the user edits the code.
                destination.StoredCode = destination.CodeAttribute.Value;
                CTFDestinationCollection.Value.Add(destination);
            }
        }

        /// <summary>
        /// The entity is not used; this reloads everything, as Populate() does.
        /// </summary>
        public void Populate(IIDEntity entity)
        {
            Populate();
        }

        public bool Changed()
        {
            return ConfigurationSettingEntity.Changed() || CTFDestinationCollection.Changed();
        }

        public bool Valid()
        {
            return ConfigurationSettingEntity.Valid();
        }

        /// <summary>
        /// Writes the settings and the destinations to the store.
        /// </summary>
        public void Save()
        {
            ConfigurationSettingEntity.CopyTo(Database.Table("CTFSettings").Rows[0]);
            DataTable destinations = Database.Table("CTFDestination");
            foreach (CTFDestination destination in CTFDestinationCollection.Deleted)
            {
                // Only destinations given a StoredCode by Populate have a row to delete.
                if (destination.StoredCode != null)
                {
                    destinations.Rows.Find(destination.StoredCode).Delete();
                }
            }
            foreach (CTFDestination destination in CTFDestinationCollection.Value)
            {
                // Unchanged destinations and those still New from an unfinished add dialog are
                // skipped.
                if (destination.Status == CTFDestinationStatus.Added)
                {
                    destinations.Rows.Add(destination.CodeAttribute.Value, destination.DescriptionAttribute.Value);
                }
                else if (destination.Status == CTFDestinationStatus.Modified)
                {
                    // The lookup uses StoredCode because CodeAttribute may already hold the edited
                    // code.
                    DataRow row = destinations.Rows.Find(destination.StoredCode);
                    row["Code"] = destination.CodeAttribute.Value;
                    row["Description"] = destination.DescriptionAttribute.Value;
                }
            }
            // Commits everything changed in the store since the last commit, not only the rows
            // written here.
            Database.Commit();
        }

        /// <summary>
        /// A destination for the add dialog; it stays hidden until AddDestination takes it.
        /// </summary>
        public CTFDestination GetNewDestination()
        {
            // It is in Value from the start, but with New status Save ignores it until
            // AddDestination marks it Added.
            CTFDestination destination = new CTFDestination("", "", CTFDestinationStatus.New);
            CTFDestinationCollection.Value.Add(destination);
            return destination;
        }

        public void AddDestination(CTFDestination destination)
        {
            destination.Status = CTFDestinationStatus.Added;
        }

        /// <summary>
        /// Applies an edited copy to the destination it was copied from.
        /// </summary>
        public void UpdateNeed(CTFDestination original, CTFDestination copy)
        {
            original.CodeAttribute.Value = copy.CodeAttribute.Value;
            original.DescriptionAttribute.Value = copy.DescriptionAttribute.Value;
            // Added and New destinations keep their status, so Save still inserts them instead of
            // looking up a row that does not exist.
            if (original.Status == CTFDestinationStatus.Unchanged)
            {
                original.Status = CTFDestinationStatus.Modified;
            }
        }

        public void DeleteDestination(CTFDestination destination)
        {
            CTFDestinationCollection.Value.Remove(destination);
            // A destination never saved also lands in Deleted; Save skips it because it has no
            // StoredCode.
            CTFDestinationCollection.Deleted.Add(destination);
        }

        public void PopulateExportTypes()
        {
            populateTypes("Export");
        }

        public void PopulateImportTypes()
        {
            populateTypes("Import");
        }

        /// <summary>
        /// The CTF types of one direction, code to description, in the store's order.
        /// </summary>
        private void populateTypes(string direction)
        {
            // A fresh dictionary on each call, so switching direction replaces the menu instead of
            // merging; a code repeated within one direction makes Add throw.
            HashTableCTFTypes = new Dictionary<string, string>();
            List<DataRow> types = new List<DataRow>();
            foreach (DataRow type in Database.Table("CTFType").Rows)
            {
                if ((string)type["Direction"] == direction)
                {
                    types.Add(type);
                }
            }
            // Sorts by Sequence, so rows numbered 3, 1, 2 are added as 1, 2, 3; List.Sort is not
            // stable, so rows with equal Sequence may come in either order.
            types.Sort(delegate (DataRow one, DataRow other) { return ((int)one["Sequence"]).CompareTo((int)other["Sequence"]); });
            foreach (DataRow type in types)
            {
                HashTableCTFTypes.Add((string)type["Code"], (string)type["Description"]);
            }
        }
    }
}
