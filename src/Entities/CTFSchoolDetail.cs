using System;
using System.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// This school: its LA, establishment number, phase and governance.
    /// </summary>
    public class CTFSchoolDetail
    {
        public CTFSchoolDetail(DataRow school)
        {
            LeaNumberAttribute = new StringAttribute(Convert.ToString(school["LEA"]));
            SchoolNumberAttribute = new StringAttribute(Convert.ToString(school["Estab"]));
            SchoolName = Convert.ToString(school["SchoolName"]);
            Phasecode = Convert.ToString(school["Phase"]);
            Governancecode = Convert.ToString(school["Governance"]);
            Region = Convert.ToString(school["Region"]);
        }

        public StringAttribute LeaNumberAttribute { get; private set; }
        public StringAttribute SchoolNumberAttribute { get; private set; }
        public string SchoolName { get; private set; }
        public object Phasecode { get; private set; }
        public object Governancecode { get; private set; }
        public string Region { get; private set; }

        public object LeaNumber
        {
            get { return LeaNumberAttribute.Value; }
        }

        public object SchoolNumber
        {
            get { return SchoolNumberAttribute.Value; }
        }
    }

    /// <summary>
    /// The lookups the export keeps between screens.
    /// </summary>
    public class CTFExportCache
    {
        private static bool initialised;
        private static CTFEnrolmentStatuses enrolmentStatuses;

        /// <summary>
        /// False makes the next fill of the cache read the store again.
        /// </summary>
        public static bool Initialised
        {
            get { return initialised; }
            set
            {
                initialised = value;
                if (!value)
                {
                    enrolmentStatuses = null;
                }
            }
        }

        /// <summary>
        /// The enrolment statuses the export can list pupils by, in the store's order.
        /// </summary>
        public static CTFEnrolmentStatuses GetCTFEnrolmentStatuses()
        {
            if (enrolmentStatuses == null)
            {
                enrolmentStatuses = new CTFEnrolmentStatuses();
                foreach (DataRow row in SYMETRO.Data.Database.Table("EnrolmentStatus").Rows)
                {
                    enrolmentStatuses.Add(new CTFEnrolmentStatus((string)row["Code"], row["Description"] as string));
                }
            }
            return enrolmentStatuses;
        }
    }
}
