-- MELSARIXCampus: the syllabus site's tables and stored procedures, in MariaDB's dialect.
-- Procedures are named and parametered as the site calls them; parameters are text and
-- compared as the site sends them.
DROP DATABASE IF EXISTS MELSARIXCampus;
CREATE DATABASE MELSARIXCampus;
USE MELSARIXCampus;

CREATE TABLE Department (DeptCode INT PRIMARY KEY, DeptName VARCHAR(100) NOT NULL);
CREATE TABLE Employee (EmpCode INT PRIMARY KEY, EmpName VARCHAR(100) NOT NULL, DeptCode INT, IsHod INT NOT NULL DEFAULT 0);
CREATE TABLE EmpUserRights (EmpCode INT NOT NULL, MenuId INT NOT NULL, RightId INT NOT NULL, PRIMARY KEY (EmpCode, MenuId, RightId));
CREATE TABLE AcademicYearMaster (AcademicYear VARCHAR(10) PRIMARY KEY, IsForSubjectSchedulePlan INT NOT NULL DEFAULT 1);
CREATE TABLE Stream (StreamId INT PRIMARY KEY, StreamName VARCHAR(100) NOT NULL);
CREATE TABLE Subject (SubjectId INT PRIMARY KEY, SubjectName VARCHAR(100) NOT NULL);
CREATE TABLE EmpWiseSubject (
  SyllabusId INT PRIMARY KEY, EmpCode INT NOT NULL, StreamId INT NOT NULL, SemesterId INT NOT NULL, ClassId INT NOT NULL,
  SubjectId INT NOT NULL, LecType CHAR(1) NOT NULL, AcademicYear VARCHAR(10) NOT NULL, IsActive INT NOT NULL DEFAULT 1);
CREATE TABLE SyllabusModule (SyllabusModuleId INT PRIMARY KEY, SubjectId INT NOT NULL, LecType CHAR(1) NOT NULL, ModuleNo INT NOT NULL, ModuleName VARCHAR(200) NOT NULL);
CREATE TABLE SyllabusTopic (SyllabusTopicId INT PRIMARY KEY, SyllabusModuleId INT NOT NULL, TopicName VARCHAR(200) NOT NULL);
CREATE TABLE FacultyWiseModuleTopicDatePlanning (
  FacultyWiseModuleTopicPlanningId INT AUTO_INCREMENT PRIMARY KEY, EmpCode INT NOT NULL, ModuleTopicId INT NOT NULL,
  StreamId INT NOT NULL, ClassId INT NOT NULL, SemesterId INT NOT NULL, AcademicYear VARCHAR(10) NOT NULL,
  PlanningDate DATE NOT NULL, ActualDate DATE NULL, Remarks VARCHAR(500) NOT NULL DEFAULT '', LabBatch VARCHAR(10) NOT NULL DEFAULT '',
  IsDelete INT NOT NULL DEFAULT 0, VerifyStatus CHAR(1) NULL, VerifiedBy INT NULL, VerifiedRemarks VARCHAR(500) NULL, VerifiedDate DATETIME NULL);
CREATE TABLE StreamSemesterSubjectEmpWiseSyllabusLock (
  EmpCode INT NOT NULL, StreamId INT NOT NULL, SemesterId INT NOT NULL, ClassId INT NOT NULL, AcademicYear VARCHAR(10) NOT NULL,
  SubjectId INT NOT NULL, LecType CHAR(1) NOT NULL, IsLock INT NOT NULL,
  PRIMARY KEY (EmpCode, StreamId, SemesterId, ClassId, AcademicYear, SubjectId, LecType));
CREATE TABLE SubjectChapterQuestionType (SubjectChapterQuestionTypeId INT PRIMARY KEY, TypeName VARCHAR(100) NOT NULL, MaxQuestion INT NOT NULL);
CREATE TABLE SubjectChapterQuestionAnswer (
  SubjectChapterQuestionAnswerId INT AUTO_INCREMENT PRIMARY KEY, ModuleId INT NOT NULL, AcademicYear VARCHAR(10) NOT NULL,
  StreamId INT NOT NULL, SemesterId INT NOT NULL, ClassId INT NOT NULL, SubjectId INT NOT NULL, SubjectChapterQuestionTypeId INT NOT NULL,
  QuestionTitle VARCHAR(500) NOT NULL, QuestionDescription TEXT NOT NULL, QuestionFile VARCHAR(300) NOT NULL DEFAULT '',
  QuestionFileExt VARCHAR(10) NOT NULL DEFAULT '', AnswerDescription TEXT NOT NULL, AnswerFile VARCHAR(300) NOT NULL DEFAULT '',
  AnswerFileExt VARCHAR(10) NOT NULL DEFAULT '', EmpCode INT NOT NULL, IsDelete INT NOT NULL DEFAULT 0);
CREATE TABLE ExamType (ExamTypeID INT PRIMARY KEY, ExamType VARCHAR(100) NOT NULL, IsForCourseFile INT NOT NULL DEFAULT 1);
CREATE TABLE ExamPaperDetail (
  ExamPaperDetailId INT PRIMARY KEY, AcademicYear VARCHAR(10) NOT NULL, StreamID INT NOT NULL, SemesterID INT NOT NULL,
  ClassID INT NOT NULL, ExamTypeID INT NOT NULL, SubjectID INT NOT NULL, QuestionPaperPath VARCHAR(300) NOT NULL DEFAULT '',
  AnswerSheetPath VARCHAR(300) NOT NULL DEFAULT '');
CREATE TABLE DocumentTypeMaster (DocumentTypeID INT PRIMARY KEY, DocumentTypeDetails VARCHAR(100) NOT NULL);
CREATE TABLE AcademicDocument (
  DocumentId INT AUTO_INCREMENT PRIMARY KEY, DocumentTypeID INT NOT NULL, DocumentType CHAR(1) NOT NULL, StreamId INT NOT NULL,
  SemesterId INT NOT NULL, SubjectId INT NOT NULL, AcademicYear VARCHAR(10) NOT NULL, LectureType CHAR(1) NOT NULL,
  EmpCode INT NOT NULL, FileName VARCHAR(300) NOT NULL, Description VARCHAR(300) NOT NULL DEFAULT '', IsDelete INT NOT NULL DEFAULT 0);
CREATE TABLE AcademicDocumentRead (DocumentId INT NOT NULL, EmpCode INT NOT NULL, LoginType VARCHAR(10) NOT NULL, ReadOn DATETIME NOT NULL, PRIMARY KEY (DocumentId, EmpCode));

DELIMITER //

-- Commom.UserRights: whether the employee holds that right.
CREATE PROCEDURE procGetUserRights(IN MenuId VARCHAR(20), IN RightId VARCHAR(20), IN EmpCode VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM EmpUserRights r WHERE r.MenuId = MenuId AND r.RightId = RightId AND r.EmpCode = EmpCode;
END //

CREATE PROCEDURE procGetDepartmentList()
BEGIN
  SELECT d.DeptCode, d.DeptName FROM Department d ORDER BY d.DeptName;
END //

CREATE PROCEDURE procGetAcedmicYearForSubjectScheulePlan()
BEGIN
  SELECT a.AcademicYear FROM AcademicYearMaster a WHERE a.IsForSubjectSchedulePlan = 1 ORDER BY a.AcademicYear DESC;
END //

-- The dean sees the employees of the chosen department (all for -1), a head of department
-- the employees of his own, anybody else only himself; the caller comes first.
CREATE PROCEDURE procGetEmpcodeForSyllabusPlan(IN EmpCode VARCHAR(20), IN IsDean VARCHAR(5), IN DeptCode VARCHAR(20))
BEGIN
  SELECT e.EmpCode, e.EmpName FROM Employee e
  WHERE e.EmpCode = EmpCode
     OR (IsDean = '1' AND IFNULL(DeptCode, '-1') IN ('-1', e.DeptCode))
     OR (IsDean <> '1' AND e.DeptCode = (SELECT h.DeptCode FROM Employee h WHERE h.EmpCode = EmpCode AND h.IsHod = 1))
  ORDER BY e.EmpCode <> EmpCode, e.EmpName;
END //

CREATE PROCEDURE procGetEmpWiseSubjectForSyllabusPlan(IN EmpCode VARCHAR(20), IN LecType VARCHAR(5), IN AcademicYear VARCHAR(10), IN IsActive VARCHAR(5))
BEGIN
  SELECT w.SyllabusId, s.SubjectName, w.EmpCode, w.StreamId, st.StreamName, w.SubjectId, w.SemesterId, w.ClassId, w.AcademicYear, w.LecType,
    CONCAT_WS(';', w.StreamId, w.SubjectId, w.SemesterId, w.LecType, w.ClassId, w.AcademicYear, w.EmpCode) AS SubjectPara,
    IFNULL(l.IsLock, 0) AS IsLock, IF(IFNULL(l.IsLock, 0) = 1, 'False', 'True') AS IsMasterLockTopicForTopicDate
  FROM EmpWiseSubject w
  JOIN Subject s ON s.SubjectId = w.SubjectId
  JOIN Stream st ON st.StreamId = w.StreamId
  LEFT JOIN StreamSemesterSubjectEmpWiseSyllabusLock l ON l.EmpCode = w.EmpCode AND l.StreamId = w.StreamId AND l.SemesterId = w.SemesterId
    AND l.ClassId = w.ClassId AND l.AcademicYear = w.AcademicYear AND l.SubjectId = w.SubjectId AND l.LecType = w.LecType
  WHERE w.EmpCode = EmpCode AND w.LecType = LecType AND w.AcademicYear = AcademicYear AND w.IsActive = IsActive
  ORDER BY s.SubjectName;
END //

-- Turns the subject's lock over and returns the new state (1 locked, 0 open).
CREATE PROCEDURE procInsertUpdateStreamSemesterSubjectEmpWiseSyllabusLock(IN EmpCode VARCHAR(20), IN StreamId VARCHAR(20), IN SemesterId VARCHAR(20),
  IN ClassId VARCHAR(20), IN AcademicYear VARCHAR(10), IN SubjectId VARCHAR(20), IN LecType VARCHAR(5), IN LockId VARCHAR(5))
BEGIN
  INSERT INTO StreamSemesterSubjectEmpWiseSyllabusLock VALUES (EmpCode, StreamId, SemesterId, ClassId, AcademicYear, SubjectId, LecType, IF(LockId = '1', 0, 1))
  ON DUPLICATE KEY UPDATE IsLock = 1 - IsLock;
  SELECT l.IsLock FROM StreamSemesterSubjectEmpWiseSyllabusLock l WHERE l.EmpCode = EmpCode AND l.StreamId = StreamId AND l.SemesterId = SemesterId
    AND l.ClassId = ClassId AND l.AcademicYear = AcademicYear AND l.SubjectId = SubjectId AND l.LecType = LecType;
END //

CREATE PROCEDURE procGetSyllabusModule(IN StreamId VARCHAR(20), IN SubjectId VARCHAR(20), IN SemesterId VARCHAR(20), IN TypeOfLecture VARCHAR(5),
  IN ClassId VARCHAR(20), IN EmpCode VARCHAR(20), IN AcedmicYear VARCHAR(10), IN IsNew VARCHAR(5))
BEGIN
  SELECT m.SyllabusModuleId, m.ModuleNo, m.ModuleName,
    CONCAT_WS(';', m.SyllabusModuleId, StreamId, EmpCode, ClassId, AcedmicYear, SemesterId, SubjectId, TypeOfLecture) AS ModulePara,
    (SELECT p.LabBatch FROM FacultyWiseModuleTopicDatePlanning p JOIN SyllabusTopic t ON t.SyllabusTopicId = p.ModuleTopicId
      WHERE t.SyllabusModuleId = m.SyllabusModuleId AND p.EmpCode = EmpCode AND p.IsDelete = 0 AND p.LabBatch <> ''
      ORDER BY p.FacultyWiseModuleTopicPlanningId DESC LIMIT 1) AS LastLabBatch
  FROM SyllabusModule m WHERE m.SubjectId = SubjectId AND m.LecType = TypeOfLecture ORDER BY m.ModuleNo;
END //

CREATE PROCEDURE procGetEmpWiseTopic(IN EmpCode VARCHAR(20), IN SyllabusModuleId VARCHAR(20), IN StreamId VARCHAR(20), IN ClassID VARCHAR(20),
  IN AcademicYear VARCHAR(10), IN SemesterId VARCHAR(20), IN SubjectId VARCHAR(20), IN TypeOfLecture VARCHAR(5), IN IsNew VARCHAR(5))
BEGIN
  SELECT t.SyllabusTopicId, t.TopicName, StreamId AS StreamId, t.SyllabusModuleId, TypeOfLecture AS LecType,
    IF(TypeOfLecture = 'T', 'true', 'false') AS LabClm
  FROM SyllabusTopic t WHERE t.SyllabusModuleId = SyllabusModuleId ORDER BY t.SyllabusTopicId;
END //

CREATE PROCEDURE procGetModuleTopicDates(IN EmpCode VARCHAR(20), IN ModuleTopicId VARCHAR(20), IN StreamId VARCHAR(20), IN ClassId VARCHAR(20), IN AcademicYear VARCHAR(10))
BEGIN
  SELECT p.ModuleTopicId AS SyllabusTopicId, p.StreamId, p.FacultyWiseModuleTopicPlanningId,
    DATE_FORMAT(p.PlanningDate, '%d/%m/%Y') AS PlanningDate, IFNULL(DATE_FORMAT(p.ActualDate, '%d/%m/%Y'), '') AS ActualDate,
    p.Remarks, p.LabBatch, p.AcademicYear, p.SemesterId, p.ClassId, IFNULL(CAST(p.VerifiedBy AS CHAR), '') AS VerifiedBy,
    IFNULL(p.VerifiedRemarks, '') AS VerifiedRemarks
  FROM FacultyWiseModuleTopicDatePlanning p
  WHERE p.EmpCode = EmpCode AND p.ModuleTopicId = ModuleTopicId AND p.StreamId = StreamId AND p.ClassId = ClassId
    AND p.AcademicYear = AcademicYear AND p.IsDelete = 0
  ORDER BY p.PlanningDate, p.FacultyWiseModuleTopicPlanningId;
END //

-- Mode I adds a planned date, mode U changes the dates, remarks and lab batch of one.
-- The site doubles the quotes of remarks, as for SQL text: they are stored as typed.
CREATE PROCEDURE procInsUpdFacultyWiseModuleTopicDatePlanning(IN EmpCode VARCHAR(20), IN ModuleTopicId VARCHAR(20), IN PlanningDate VARCHAR(20),
  IN ActualDate VARCHAR(20), IN Remarks VARCHAR(500), IN LabBatch VARCHAR(10), IN FacultyWiseModuleTopicPlanningId VARCHAR(20), IN Mode VARCHAR(1),
  IN StreamId VARCHAR(20), IN ClassId VARCHAR(20), IN SemesterID VARCHAR(20), IN AcademicYear VARCHAR(10))
BEGIN
  SET Remarks = REPLACE(Remarks, '''''', '''');
  IF Mode = 'I' THEN
    INSERT INTO FacultyWiseModuleTopicDatePlanning (EmpCode, ModuleTopicId, StreamId, ClassId, SemesterId, AcademicYear, PlanningDate, ActualDate, Remarks, LabBatch)
    VALUES (EmpCode, ModuleTopicId, StreamId, ClassId, SemesterID, AcademicYear, PlanningDate, NULLIF(ActualDate, ''), Remarks, LabBatch);
  ELSE
    UPDATE FacultyWiseModuleTopicDatePlanning p SET p.PlanningDate = PlanningDate, p.ActualDate = NULLIF(ActualDate, ''), p.Remarks = Remarks, p.LabBatch = LabBatch
    WHERE p.FacultyWiseModuleTopicPlanningId = FacultyWiseModuleTopicPlanningId AND p.EmpCode = EmpCode;
  END IF;
END //

CREATE PROCEDURE procFacultySyllabusPlanVerify(IN FacultyWiseModuleTopicPlanningId VARCHAR(20), IN VerifyStatus VARCHAR(1), IN VerifiedBy VARCHAR(20), IN VerifiedRemarks VARCHAR(500))
BEGIN
  SET VerifiedRemarks = REPLACE(VerifiedRemarks, '''''', '''');
  UPDATE FacultyWiseModuleTopicDatePlanning p SET p.VerifyStatus = VerifyStatus, p.VerifiedBy = VerifiedBy, p.VerifiedRemarks = VerifiedRemarks, p.VerifiedDate = NOW()
  WHERE p.FacultyWiseModuleTopicPlanningId = FacultyWiseModuleTopicPlanningId;
END //

-- Question bank of a module: 1 its questions, 2 one question, 3 the question types with their planned (maximum) and entered counts.
CREATE PROCEDURE procGetSyllabusModuleWiseQuestion(IN QueryType VARCHAR(5), IN ModuleId VARCHAR(20), IN AcademicYear VARCHAR(10), IN StreamId VARCHAR(20),
  IN SemesterId VARCHAR(20), IN ClassId VARCHAR(20), IN SubjectId VARCHAR(20), IN Id VARCHAR(20), IN EmpCode VARCHAR(20))
BEGIN
  IF QueryType = '1' THEN
    SELECT q.SubjectChapterQuestionAnswerId, t.TypeName, q.QuestionTitle, q.QuestionFile, q.AnswerFile
    FROM SubjectChapterQuestionAnswer q JOIN SubjectChapterQuestionType t ON t.SubjectChapterQuestionTypeId = q.SubjectChapterQuestionTypeId
    WHERE q.ModuleId = ModuleId AND q.AcademicYear = AcademicYear AND q.StreamId = StreamId AND q.SemesterId = SemesterId
      AND q.ClassId = ClassId AND q.SubjectId = SubjectId AND q.IsDelete = 0
    ORDER BY q.SubjectChapterQuestionAnswerId;
  ELSEIF QueryType = '2' THEN
    SELECT q.SubjectChapterQuestionAnswerId, q.SubjectChapterQuestionTypeId, q.QuestionTitle, q.QuestionDescription, q.AnswerDescription,
      IF(q.QuestionFile = '', '', CONCAT('~/SyllabusQuestionBank/', q.QuestionFile)) AS QueFileNameWithPath,
      IF(q.AnswerFile = '', '', CONCAT('~/SyllabusQuestionBank/', q.AnswerFile)) AS AnsFileNameWithPath
    FROM SubjectChapterQuestionAnswer q WHERE q.SubjectChapterQuestionAnswerId = Id;
  ELSE
    SELECT t.SubjectChapterQuestionTypeId, t.TypeName, t.MaxQuestion,
      (SELECT COUNT(*) FROM SubjectChapterQuestionAnswer q WHERE q.SubjectChapterQuestionTypeId = t.SubjectChapterQuestionTypeId
        AND q.ModuleId = ModuleId AND q.AcademicYear = AcademicYear AND q.StreamId = StreamId AND q.SemesterId = SemesterId
        AND q.ClassId = ClassId AND q.SubjectId = SubjectId AND q.IsDelete = 0) AS EnteredQuestion
    FROM SubjectChapterQuestionType t ORDER BY t.SubjectChapterQuestionTypeId;
  END IF;
END //

-- 1 saves a new question, 2 updates one (keeping files not sent again), either -2 when its type holds its maximum without it; 3 deletes one.
CREATE PROCEDURE procInsUpSubjQuestionBankModuleWise(IN QueryType VARCHAR(5), IN ModuleId VARCHAR(20), IN AcademicYear VARCHAR(10), IN StreamId VARCHAR(20),
  IN SemesterId VARCHAR(20), IN ClassId VARCHAR(20), IN SubjectId VARCHAR(20), IN SubjectChapterQuestionTypeId VARCHAR(20), IN QuestionTitle VARCHAR(500),
  IN QuestionDescription TEXT, IN QuestionFile VARCHAR(300), IN QuestionFileExt VARCHAR(10), IN AnswerDescription TEXT, IN AnswerFile VARCHAR(300),
  IN AnswerFileExt VARCHAR(10), IN EmpCode VARCHAR(20), IN SubjectChapterQuestionAnswerId VARCHAR(20))
BEGIN
  -- A new question comes with id 0, so the count leaves out only a question being edited.
  IF QueryType IN ('1', '2') AND (SELECT COUNT(*) FROM SubjectChapterQuestionAnswer q WHERE q.SubjectChapterQuestionTypeId = SubjectChapterQuestionTypeId
          AND q.ModuleId = ModuleId AND q.AcademicYear = AcademicYear AND q.StreamId = StreamId AND q.SemesterId = SemesterId AND q.ClassId = ClassId
          AND q.SubjectId = SubjectId AND q.IsDelete = 0 AND q.SubjectChapterQuestionAnswerId <> SubjectChapterQuestionAnswerId)
       >= (SELECT t.MaxQuestion FROM SubjectChapterQuestionType t WHERE t.SubjectChapterQuestionTypeId = SubjectChapterQuestionTypeId) THEN
    SELECT -2;
  ELSEIF QueryType = '1' THEN
    INSERT INTO SubjectChapterQuestionAnswer (ModuleId, AcademicYear, StreamId, SemesterId, ClassId, SubjectId, SubjectChapterQuestionTypeId, QuestionTitle,
      QuestionDescription, QuestionFile, QuestionFileExt, AnswerDescription, AnswerFile, AnswerFileExt, EmpCode)
    VALUES (ModuleId, AcademicYear, StreamId, SemesterId, ClassId, SubjectId, SubjectChapterQuestionTypeId, QuestionTitle,
      QuestionDescription, QuestionFile, QuestionFileExt, AnswerDescription, AnswerFile, AnswerFileExt, EmpCode);
    SELECT LAST_INSERT_ID();
  ELSEIF QueryType = '2' THEN
    UPDATE SubjectChapterQuestionAnswer q SET q.SubjectChapterQuestionTypeId = SubjectChapterQuestionTypeId, q.QuestionTitle = QuestionTitle,
      q.QuestionDescription = QuestionDescription, q.AnswerDescription = AnswerDescription,
      q.QuestionFile = IF(QuestionFile = '', q.QuestionFile, QuestionFile), q.QuestionFileExt = IF(QuestionFile = '', q.QuestionFileExt, QuestionFileExt),
      q.AnswerFile = IF(AnswerFile = '', q.AnswerFile, AnswerFile), q.AnswerFileExt = IF(AnswerFile = '', q.AnswerFileExt, AnswerFileExt)
    WHERE q.SubjectChapterQuestionAnswerId = SubjectChapterQuestionAnswerId;
    SELECT ROW_COUNT();
  ELSE
    UPDATE SubjectChapterQuestionAnswer q SET q.IsDelete = 1 WHERE q.SubjectChapterQuestionAnswerId = SubjectChapterQuestionAnswerId;
    SELECT ROW_COUNT();
  END IF;
END //

-- Combos of the course file; 1 is the exam types.
CREATE PROCEDURE procGetComboFORCourseFile(IN ComboType INT)
BEGIN
  IF ComboType = 1 THEN
    SELECT e.ExamTypeID, e.ExamType FROM ExamType e WHERE e.IsForCourseFile = 1 ORDER BY e.ExamTypeID;
  END IF;
END //

CREATE PROCEDURE procGetPaperDetailForClass(IN AcademicYear VARCHAR(10), IN StreamID VARCHAR(20), IN SemesterID VARCHAR(20), IN ClassID VARCHAR(20),
  IN ExamTypeID VARCHAR(20), IN SubjectID VARCHAR(20))
BEGIN
  SELECT IF(p.QuestionPaperPath = '', '', p.ExamPaperDetailId) AS ExamPaperDetailId, p.AnswerSheetPath
  FROM ExamPaperDetail p WHERE p.AcademicYear = AcademicYear AND p.StreamID = StreamID AND p.SemesterID = SemesterID
    AND p.ClassID = ClassID AND p.ExamTypeID = ExamTypeID AND p.SubjectID = SubjectID;
END //

CREATE PROCEDURE procGetExamPaperDetail(IN ExamPaperDetailId VARCHAR(20))
BEGIN
  SELECT p.QuestionPaperPath FROM ExamPaperDetail p WHERE p.ExamPaperDetailId = ExamPaperDetailId;
END //

-- StudentDocument's queries: 5 the semester of the subject, 6 its document types (with 99 chapter-wise and 88 lab documents), 3 the documents of one type.
CREATE PROCEDURE procGetAcademicDocuments(IN StreamId VARCHAR(20), IN ClassId VARCHAR(20), IN SemesterId VARCHAR(20), IN SubjectId VARCHAR(20),
  IN DocumentTypeId VARCHAR(20), IN EmpCode VARCHAR(20), IN QueryType VARCHAR(5), IN LectureType VARCHAR(5), IN AcademicYear VARCHAR(10), IN UserType VARCHAR(5))
BEGIN
  IF QueryType = '5' THEN
    SELECT DISTINCT w.SubjectId AS SubjectID, w.SemesterId AS SemesterID, w.StreamId AS StreamID, st.StreamName
    FROM EmpWiseSubject w JOIN Stream st ON st.StreamId = w.StreamId
    WHERE w.SubjectId = SubjectId AND w.SemesterId = SemesterId AND w.AcademicYear = AcademicYear AND w.EmpCode = EmpCode AND w.LecType = LectureType;
  ELSEIF QueryType = '6' THEN
    SELECT d.DocumentTypeID, d.DocumentTypeDetails FROM DocumentTypeMaster d ORDER BY d.DocumentTypeID;
  ELSE
    SELECT a.DocumentId, a.DocumentType, a.FileName, a.Description,
      IF(r.DocumentId IS NULL, 'Mark As Read', 'Mark As UnRead') AS ReadStatus
    FROM AcademicDocument a LEFT JOIN AcademicDocumentRead r ON r.DocumentId = a.DocumentId AND r.EmpCode = EmpCode
    WHERE a.DocumentTypeID = DocumentTypeId AND a.StreamId = StreamId AND a.SemesterId = SemesterId AND a.SubjectId = SubjectId
      AND a.AcademicYear = AcademicYear AND a.LectureType = LectureType AND a.IsDelete = 0
    ORDER BY a.DocumentId;
  END IF;
END //

-- Chapter-wise (C) or lab (L) documents of the subject; an empty academic year takes every year.
CREATE PROCEDURE procGetChapterWiseDocumentsFile(IN AcademicYear VARCHAR(10), IN StreamId VARCHAR(20), IN SemesterId VARCHAR(20), IN SubjectId VARCHAR(20),
  IN EmpCode VARCHAR(20), IN DocumentType VARCHAR(1))
BEGIN
  SELECT a.DocumentId, a.DocumentType, a.FileName, a.Description,
    IF(r.DocumentId IS NULL, 'Mark As Read', 'Mark As UnRead') AS ReadStatus
  FROM AcademicDocument a LEFT JOIN AcademicDocumentRead r ON r.DocumentId = a.DocumentId AND r.EmpCode = EmpCode
  WHERE a.DocumentType = DocumentType AND a.StreamId = StreamId AND a.SemesterId = SemesterId AND a.SubjectId = SubjectId
    AND AcademicYear IN ('', a.AcademicYear) AND a.IsDelete = 0
  ORDER BY a.DocumentId;
END //

-- Marks a document read by the employee, or unread again when it was.
CREATE PROCEDURE procInsertMarkAsReadDoc(IN DocumentId VARCHAR(20), IN EmpCode VARCHAR(20), IN ActionType VARCHAR(5), IN LoginType VARCHAR(10))
BEGIN
  IF EXISTS (SELECT 1 FROM AcademicDocumentRead r WHERE r.DocumentId = DocumentId AND r.EmpCode = EmpCode) THEN
    DELETE r FROM AcademicDocumentRead r WHERE r.DocumentId = DocumentId AND r.EmpCode = EmpCode;
  ELSE
    INSERT INTO AcademicDocumentRead VALUES (DocumentId, EmpCode, LoginType, NOW());
  END IF;
END //

CREATE PROCEDURE procDeleteAcademicDocument(IN DocumentId VARCHAR(20))
BEGIN
  UPDATE AcademicDocument a SET a.IsDelete = 1 WHERE a.DocumentId = DocumentId;
END //

DELIMITER ;
