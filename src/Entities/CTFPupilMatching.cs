using System;
using System.Collections.Generic;

namespace SYMETRO.Entities
{
    /// <summary>
    /// A pupil as the matching screen shows it: a pupil of the CTF file or of the school, with
    /// the reason it does not fit where there is one.
    /// </summary>
    public class CTFPupilErrorInformation
    {
        public CTFPupilErrorInformation(string upn, string formerUPN, string surname, string forename, DateTime dateOfBirth, string gender)
        {
            GUID = Guid.NewGuid();
            UPN = upn;
            FormerUPN = formerUPN;
            Surname = surname;
            Forename = forename;
            DateOfBirth = dateOfBirth;
            Gender = gender;
            MiddleNames = "";
            ErrorMessege = "";
        }

        public Guid GUID { get; private set; }
        public string UPN { get; private set; }
        public string FormerUPN { get; private set; }
        public string Surname { get; private set; }
        public string Forename { get; private set; }
        public DateTime DateOfBirth { get; private set; }
        public string Gender { get; private set; }
        public string MiddleNames { get; set; }
        public string ErrorMessege { get; set; }
        public bool IsOnRoll { get; set; }

        /// <summary>
        /// The pupil's PersonID to open it with; 0 for a pupil of the file.
        /// </summary>
        public int NavigationID { get; set; }

        public string CompleteName
        {
            get { return Surname + ", " + Forename; }
        }

        /// <summary>
        /// The pupil's details as name and value rows.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPupilDetails()
        {
            return new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("UPN", UPN),
                new KeyValuePair<string, string>("Former UPN", FormerUPN),
                new KeyValuePair<string, string>("Surname", Surname),
                new KeyValuePair<string, string>("Forename", Forename),
                new KeyValuePair<string, string>("Middle Names", MiddleNames),
                new KeyValuePair<string, string>("Date of Birth", DateOfBirth == DateTime.MinValue ? "" : DateOfBirth.ToShortDateString()),
                new KeyValuePair<string, string>("Gender", Gender)
            };
        }
    }

    /// <summary>
    /// A pupil of the school.
    /// </summary>
    public class CTFMatchingBasePupilInformation : CTFPupilErrorInformation
    {
        public CTFMatchingBasePupilInformation(int personId, string upn, string formerUPN, string surname, string forename, DateTime dateOfBirth, string gender)
            : base(upn, formerUPN, surname, forename, dateOfBirth, gender)
        {
            Person_ID = personId;
            NavigationID = personId;
        }

        public int Person_ID { get; private set; }
    }

    /// <summary>
    /// A pupil of the school that a CTF pupil may be.
    /// </summary>
    public class CTFMatchingPupilInformation : CTFMatchingBasePupilInformation
    {
        public CTFMatchingPupilInformation(int personId, string upn, string formerUPN, string surname, string forename, DateTime dateOfBirth, string gender)
            : base(personId, upn, formerUPN, surname, forename, dateOfBirth, gender)
        {
        }

        public bool IsPositiveMatchPupil { get; set; }
        public bool IsMatchSelected { get; set; }
    }

    /// <summary>
    /// A pupil of the CTF file.
    /// </summary>
    public class CTFPupilInformation : CTFPupilErrorInformation
    {
        public CTFPupilInformation(string upn, string formerUPN, string surname, string forename, DateTime dateOfBirth, string gender)
            : base(upn, formerUPN, surname, forename, dateOfBirth, gender)
        {
        }

        public bool IsSelectedPupil { get; set; }

        /// <summary>
        /// True when the user chose not to import the pupil.
        /// </summary>
        public bool IsInvalidPupil { get; set; }
    }

    /// <summary>
    /// One CTF pupil with the school's pupils it may be and the one chosen.
    /// </summary>
    public class CTFMatchingPupilValueCollection
    {
        public CTFMatchingPupilValueCollection(CTFPupilInformation ctfPupil)
        {
            CTFPupil = ctfPupil;
            MatchingPupils = new List<CTFMatchingPupilInformation>();
            ErrorForCTFPupil = new List<CTFPupilErrorInformation>();
        }

        public CTFPupilInformation CTFPupil { get; private set; }
        public CTFEnumRecordColor DisplayItemRecordColor { get; set; }
        public List<CTFMatchingPupilInformation> MatchingPupils { get; private set; }

        /// <summary>
        /// The school's records the CTF pupil conflicts with.
        /// </summary>
        public List<CTFPupilErrorInformation> ErrorForCTFPupil { get; private set; }

        /// <summary>
        /// The chosen pupil; null for a new pupil or one not to import.
        /// </summary>
        public CTFMatchingBasePupilInformation MatchedPupil { get; private set; }

        public CTFMatchingPupilInformation PositiveMatch
        {
            get { return MatchingPupils.Find(pupil => pupil.IsPositiveMatchPupil); }
        }

        /// <summary>
        /// The matches of one column: pre-admission or on-roll pupils, the chosen one, or all.
        /// </summary>
        public List<CTFMatchingPupilInformation> this[CTFEnumRecordStatus status]
        {
            get
            {
                switch (status)
                {
                    case CTFEnumRecordStatus.PreAdmissionMatches:
                        return MatchingPupils.FindAll(pupil => !pupil.IsOnRoll);
                    case CTFEnumRecordStatus.OnRollMatches:
                        return MatchingPupils.FindAll(pupil => pupil.IsOnRoll);
                    case CTFEnumRecordStatus.MatchedPupil:
                        return MatchingPupils.FindAll(pupil => pupil.IsMatchSelected);
                    default:
                        return new List<CTFMatchingPupilInformation>(MatchingPupils);
                }
            }
        }

        /// <summary>
        /// Chooses a pupil of the school, or none: then the CTF pupil is new, or not imported
        /// when doNotImport is set.
        /// </summary>
        public void AttachMatch(CTFMatchingPupilInformation pupil, bool doNotImport)
        {
            MatchingPupils.ForEach(match => match.IsMatchSelected = match == pupil);
            MatchedPupil = pupil;
            CTFPupil.IsInvalidPupil = doNotImport;
        }

        public CTFMatchingPupilInformation GetMatchingPupilByGUID(Guid guid)
        {
            return MatchingPupils.Find(pupil => pupil.GUID == guid);
        }

        public CTFPupilErrorInformation GetErrorPupilByGUID(Guid guid)
        {
            return ErrorForCTFPupil.Find(pupil => pupil.GUID == guid);
        }

        /// <summary>
        /// How a match differs from the CTF pupil: the match with the details that differ as its
        /// message; null when none does.
        /// </summary>
        public CTFPupilErrorInformation CollectErrorInformationForMatchingPupil(CTFMatchingPupilInformation pupil)
        {
            List<KeyValuePair<string, string>> own = CTFPupil.GetPupilDetails();
            List<string> differing = new List<string>();
            foreach (KeyValuePair<string, string> detail in pupil.GetPupilDetails())
            {
                if (!own.Exists(ctfDetail => ctfDetail.Key == detail.Key && string.Equals(ctfDetail.Value, detail.Value, StringComparison.OrdinalIgnoreCase)))
                {
                    differing.Add(detail.Key);
                }
            }
            if (differing.Count == 0)
            {
                return null;
            }
            CTFPupilErrorInformation error = new CTFPupilErrorInformation(pupil.UPN, pupil.FormerUPN, pupil.Surname, pupil.Forename, pupil.DateOfBirth, pupil.Gender);
            error.MiddleNames = pupil.MiddleNames;
            error.ErrorMessege = string.Join(", ", differing) + " differ";
            return error;
        }
    }

    /// <summary>
    /// The CTF pupils of a file with their matches, in the file's order, as the matching screen
    /// pages through them.
    /// </summary>
    public class CTFPupilMatchingCombinationCollection
    {
        private readonly List<CTFMatchingPupilValueCollection> records = new List<CTFMatchingPupilValueCollection>();

        public CTFPupilMatchingCombinationCollection()
        {
            PupilReordsGuids = new List<Guid>();
            SelectedPupilUPN = string.Empty;
            ScalePrecision = 1;
        }

        public int ScalePrecision { get; set; }
        public CTFEnumScreenAction LatestAction { get; set; }
        public bool IsOnRollImport { get; set; }
        public string SelectedPupilUPN { get; set; }
        public List<Guid> PupilReordsGuids { get; private set; }

        public void Add(CTFMatchingPupilValueCollection record)
        {
            records.Add(record);
            PupilReordsGuids.Add(record.CTFPupil.GUID);
        }

        public List<CTFMatchingPupilValueCollection> GetRecordValueList()
        {
            return records;
        }

        public CTFMatchingPupilValueCollection this[Guid guid]
        {
            get { return records.Find(record => record.CTFPupil.GUID == guid); }
        }

        public List<CTFMatchingPupilValueCollection> AllMatchedPupilsCollection
        {
            get { return records.FindAll(record => record.MatchedPupil != null); }
        }
    }
}
