<?xml version="1.0" encoding="utf-8"?>
<!--
  CTF 18.0 (the current version): turns a Common Transfer File into rows of the school's store.
  Output root Rows, then one element per store row, named after its table, whose children are its
  columns; every row carries PersonID, the pupil's 1-based position in CTFpupilData. Empty values
  are left out. Where the store keeps one value of a repeated element (Languages/Type,
  Disabilities/Disability, Phones/Phone), the first is taken. CTFPrevious.xsl includes this file.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <Rows>
      <xsl:for-each select="/*/CTFpupilData/Pupil">
        <xsl:variable name="id" select="position()"/>
        <Pupil>
          <PersonID><xsl:value-of select="$id"/></PersonID>
          <xsl:apply-templates mode="column" select="UPN | UniqueLearnerNumber | UCI | Surname | Forename | DOB | Gender"/>
          <xsl:apply-templates mode="column" select="BasicDetails/FormerUPN | BasicDetails/PreferredSurname
              | BasicDetails/FormerSurname | BasicDetails/PreferredForename | BasicDetails/MiddleNames
              | BasicDetails/NCyearActual | BasicDetails/Ethnicity | BasicDetails/EthnicitySource
              | BasicDetails/Languages/Type[1]/LanguageType | BasicDetails/Languages/Type[1]/Language
              | BasicDetails/MedicalFlag | BasicDetails/Disabilities/Disability[1] | BasicDetails/EnrolStatus"/>
          <xsl:apply-templates mode="column" select="Phones/Phone[1]/TelephoneType | Phones/Phone[1]/PhoneNo | Email"/>
          <xsl:apply-templates mode="column" select="LookedAfter/InCare | LookedAfter/CareAuthority | LookedAfter/LivingArrangement"/>
          <xsl:apply-templates mode="column" select="NAW/SpeakWelsh | NAW/NationalIdentity
              | NAW/SENcurriculumAndTeachingMethods | NAW/SENgroupingAndSupport | NAW/SENspecialisedResources
              | NAW/SENadviceAndAssessment"/>
          <xsl:apply-templates mode="column" select="FSMhistory/FSMreviewDate"/>
        </Pupil>
        <xsl:for-each select="SENhistory/SEN">
          <SEN>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="StartDate | SENprovision"/>
          </SEN>
        </xsl:for-each>
        <xsl:for-each select="SENhistory/SENneeds/SENneed">
          <SENneed>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="SENtypeRank | SENtype"/>
          </SENneed>
        </xsl:for-each>
        <xsl:for-each select="Address">
          <Address>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:call-template name="address"/>
          </Address>
        </xsl:for-each>
        <xsl:for-each select="Contacts/Contact">
          <Contact>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="Order | Title | Surname | Forename | MiddleNames | Gender | Relationship"/>
            <xsl:for-each select="Address[1]">
              <xsl:call-template name="address"/>
            </xsl:for-each>
            <xsl:apply-templates mode="column" select="Phones/Phone[1]/TelephoneType | Phones/Phone[1]/PhoneNo | Email"/>
          </Contact>
        </xsl:for-each>
        <xsl:for-each select="Attendance/YearData">
          <YearData>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="Year | LEA | Estab | SchoolName | SessionsPossible
                | SessionsAuthorised | SessionsAttended | SessionsUnauthorised"/>
          </YearData>
        </xsl:for-each>
        <xsl:for-each select="StageAssessments/KeyStage/StageAssessment">
          <StageAssessment>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="../Stage"/>
            <xsl:apply-templates mode="column" select="Locale | Year | Subject | Method | Component | ResultStatus
                | ResultQualifier | Result | ResultDate | AspectCode | AspectName"/>
          </StageAssessment>
        </xsl:for-each>
        <xsl:for-each select="SchoolHistory/School">
          <SchoolHistory>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="LEA | Estab | SchoolName | EntryDate | LeavingDate
                | LeavingReason | LastSchool | SchoolPhase | SchoolGovernance"/>
          </SchoolHistory>
        </xsl:for-each>
        <xsl:for-each select="FSMhistory/FSMinstance">
          <FSMinstance>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="FSMstartDate | FSMendDate"/>
          </FSMinstance>
        </xsl:for-each>
        <xsl:for-each select="ProgrammesOfStudy/ProgrammeOfStudy">
          <ProgrammeOfStudy>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="Supplier | ResultDate | Grade"/>
          </ProgrammeOfStudy>
        </xsl:for-each>
        <xsl:for-each select="ExternalExamResults/ExamResult">
          <ExamResult>
            <PersonID><xsl:value-of select="$id"/></PersonID>
            <xsl:apply-templates mode="column" select="SuppID | Board | Level | Subject | ResultType | Gradeset
                | AspectName | LEA | Estab | Month | Year | Result | QAN | DENInumber | SchoolName | ResultDate
                | ResultGrade"/>
          </ExamResult>
        </xsl:for-each>
      </xsl:for-each>
    </Rows>
  </xsl:template>

  <!-- The columns of an Address element (a pupil's or a contact's). -->
  <xsl:template name="address">
    <xsl:apply-templates mode="column" select="BS7666Address/SAON | BS7666Address/PAON | BS7666Address/Street
        | BS7666Address/Locality | BS7666Address/Town | BS7666Address/County | PostCode | Country"/>
  </xsl:template>

  <!-- One column, named after its element; an empty value is left out. -->
  <xsl:template mode="column" match="*">
    <xsl:if test="normalize-space(.) != ''">
      <xsl:element name="{local-name()}"><xsl:value-of select="."/></xsl:element>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
